/*
 * Collects one line of text: after the form closes, the caller reads Save, which is true only when
 * the Save button closed it, and Inputvalue for the typed text.
 */
using System;
using System.Windows.Forms;
using Norvotor.Epm.AddIns.Peregrine;

namespace Norvotor.Epm.Addins.Peregrine
{
    public partial class FormInputBox : Form
    {
        private bool _save;

        public string Inputvalue
        {
            get { return TB_inputtext.Text; }
        }

        public bool Save
        {
            get { return _save; }
        }

        public FormInputBox()
        {
            InitializeComponent();
            Translate();
        }
        private void Translate()
        {
            Text = PeregrineController.GetTranslation("TextFormInputBox");
        }
        private void BTN_cancel_Click(object sender, EventArgs e)
        { Close(); }

        private void BTN_save_Click(object sender, EventArgs e)
        {
            // Set before Close so the flag is already true by the time the form finishes closing.
            _save = true;
            Close();
        }

    }

}
