/*
 * Shows the unexpected-exception message in a read-only text box inside a dialog master. The
 * restart box is shown and pre-checked on load; the cast requires the master to be a
 * MasterDialogBase.
 */
using System;
using Nirvana.Core.Globalization;
using Nirvana.Core.Resources;

namespace Nirvana.Windows.Forms
{
    /// <summary>
    /// Error Message
    /// </summary>
    public partial class ErrorForm : FormBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ErrorForm()
        {
            InitializeComponent();
        }

        private void Error_Load(object sender, EventArgs e)
        {
            Master.Title = "Error";
            ((MasterDialogBase)Master).ShowRestart = ((MasterDialogBase)Master).CheckRestart = true;

            _textBox.Text = RTResources.UnexpectedException;
            // A zero-length selection at position zero leaves no text highlighted and puts the
            // caret at the start.
            _textBox.SelectionLength = _textBox.SelectionStart = 0;
        }
    }
}
