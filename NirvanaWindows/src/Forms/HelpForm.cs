using Nirvana.Core.Globalization;
using Nirvana.Core.Resources;
using Nirvana.Core.State;

namespace Nirvana.Windows.Forms
{
    /// <summary>
    /// Help Control, navigates to the help file url
    /// </summary>
    public partial class HelpForm : FormBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public HelpForm()
        {
            InitializeComponent();
        }

        /// <see cref="FormBase.OnBeforeShow"/>
        protected internal override void OnBeforeShow()
        {
            Master.Title = "Help";
            // The help address is read from the session on every show, so it must be stored under
            // this key beforehand.
            webBrowser.Navigate(GlobalizationManager.StringOf(StateManager.Session["__KF_HelpUrlKey__"]));
        }
    }
}
