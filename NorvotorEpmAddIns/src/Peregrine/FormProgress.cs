/*
 * A fixed-size window, with no control box, that shows a loading picture. KillMe has an
 * EventHandler signature, so it can be attached to an event to close the form.
 */
using System;
using System.Windows.Forms;

namespace Norvotor.Epm.Addins.Peregrine
{
    public partial class FormProgress : Form
    {
        public System.Threading.Timer timer;
                
        public FormProgress()
        {
           
            Control.CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
        }

        public void KillMe(object o, System.EventArgs e)
        {
            this.Close();
        }
    }
}
