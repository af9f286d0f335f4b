using System;

namespace Nirvana.Windows.Forms
{
    /// <summary>
    /// Base class for Dialog windows with a content zone and Ok button
    /// {contentzone}
    /// {Restart .. .. Ok}
    /// </summary>
    public partial class MasterDialogBase : SmartShellBase
    {
        public MasterDialogBase()
        {
            InitializeComponent();

            // The restart checkbox starts hidden; ShowRestart turns it on.
            _checkBoxRestart.Visible = false;
        }

        public override System.Windows.Forms.Panel ContentZone
        {
            get
            {
                return _panelContent;
            }
            set
            {
            }
        }

        /// <summary>
        /// Indicates if the restart checkbox should be shown.
        /// </summary>
        public bool ShowRestart
        {
            get
            {
                return _checkBoxRestart.Visible;
            }
            set
            {
                _checkBoxRestart.Visible = value;
            }
        }

        /// <summary>
        /// Indicates if the restart checkbox is checked.
        /// </summary>
        public bool CheckRestart
        {
            get
            {
                return _checkBoxRestart.Checked;
            }
            set
            {
                _checkBoxRestart.Checked = value;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            // A hidden checkbox never asks for a restart, even when checked. Restart is set before
            // base.OnFormClosed runs, so SmartShellBase's closing code sees the final value.
            Restart = ShowRestart ? _checkBoxRestart.Checked : false;
            if (Restart)
            {
                // Stop with restart true ends the message loop, so SmartNavigationProvider.Start
                // runs the home scenario again.
                Nirvana.Core.Navigation.NavigationManager.Stop(Core.Navigation.NavigationManager.StopReason.TerminateApplication, Restart);
            }
            base.OnFormClosed(e);
        }
    }
}
