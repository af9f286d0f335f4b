/*
 * An empty form whose constructor only applies the designer's default settings.
 */
using System.Windows.Forms;

namespace Norvotor.Epm.Addins.Peregrine
{
    public partial class frm_TestFilter : Form
    {
        public frm_TestFilter()
        {            
            InitializeComponent();
        }
    }
}
