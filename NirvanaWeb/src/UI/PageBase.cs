using System;
using System.ComponentModel;
using System.Web.UI;

namespace Nirvana.Web.UI
{
    /// <summary>
    /// Base of Nirvana pages: runs in the user's culture, hands itself to its MasterPageBase (which secures the
    /// controls of secured pages by feature) and brings the client-side validation functions.
    /// </summary>
    public class PageBase : Page
    {
        /// <summary>When true the master page applies feature security to the page's controls.</summary>
        [DefaultValue(true)]
        public bool Secured
        {
            // A missing entry reads as true, so a page is secured until Secured is set to false.
            get { return ViewState["Secured"] == null || (bool)ViewState["Secured"]; }
            set { ViewState["Secured"] = value; }
        }

        protected override void InitializeCulture()
        {
            Utilities.SetCultureInfo();
            base.InitializeCulture();
        }

        protected override void OnInit(EventArgs e)
        {
            // Only a MasterPageBase master receives the page; with any other master, or none,
            // nothing is handed over.
            var master = Master as MasterPageBase;
            if (master != null) master.PageBase = this;
            base.OnInit(e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Utilities.RegisterValidationScript(this);
        }
    }
}
