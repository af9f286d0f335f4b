using System;
using System.Web;
using Nirvana.Core.Common;
using Nirvana.Core.Navigation;
using Nirvana.Core.Security;

namespace Nirvana.Web.Navigation
{
    ///<summary>
    /// A navigation provider that knows how to navigate from one web page to another: a target (a step's
    /// scenario base + target, e.g. "~/Default", or a page of the settings, e.g. ErrorPage "Error") is the page
    /// "~/Default.aspx"; the browser is redirected to it unless the request is for that page already (what the
    /// Filter module checks against the current step).
    ///</summary>
    public class WebNavigationProvider : NavigationProviderBase
    {
        /// <summary>
        /// Clears the navigation of the session and goes to the home scenario.
        /// </summary>
        public override void Start()
        {
            using (Tracing.NewTraceInputs())
            {
                // Navigation state is cleared before the home scenario starts, so no earlier
                // scenario survives.
                Clear();
                GoHome();
            }
        }

        /// <summary>
        /// Ends the user's navigation: clears the scenarios, logs the user out and abandons the session;
        /// with restart the home scenario is started again.
        /// </summary>
        public override void Stop(NavigationManager.StopReason reason, bool restart)
        {
            using (Tracing.NewTraceInputs(reason, restart))
            {
                Clear();
                // Logout and abandon happen after the scenarios are cleared. GoHome then starts in
                // a session that is already abandoned.
                AuthenticationManager.Logout();
                if (HttpContext.Current != null && HttpContext.Current.Session != null)
                {
                    HttpContext.Current.Session.Abandon();
                }
                if (restart)
                {
                    GoHome();
                }
            }
        }

        /// <summary>
        /// Starts the home scenario (setting HomeScenario); false when none is configured: the requested page is served.
        /// </summary>
        public override bool GoHome()
        {
            using (Tracing.NewTraceInputs())
            {
                // An empty HomeScenario falls back to the base behaviour.
                return string.IsNullOrEmpty(NavigationManager.HomeScenario) ? base.GoHome() : RunScenario(NavigationManager.HomeScenario);
            }
        }

        /// <summary>
        /// Starts the direct-access scenario (setting DirectAccessScenario); false when none is configured.
        /// </summary>
        public override bool GoDirectAccess()
        {
            using (Tracing.NewTraceInputs())
            {
                return string.IsNullOrEmpty(NavigationManager.DirectAccessScenario) ? base.GoDirectAccess() : RunScenario(NavigationManager.DirectAccessScenario);
            }
        }

        /// <summary>
        /// Transfer to the page of a target: redirects the browser there (ending the request) unless it asked for it.
        /// </summary>
        public override bool Transfer(string target)
        {
            using (Tracing.NewTraceInputs(target))
            {
                HttpContext context = HttpContext.Current;
                // With no target or no HttpContext, nothing is navigated and false is returned.
                if (string.IsNullOrEmpty(target) || context == null)
                {
                    return false;
                }
                string page = PageOf(target);
                // The comparison ignores case. Target "Default" while serving "~/default.aspx"
                // returns true without redirecting, so a step page never redirects to itself.
                if (string.Compare(page, context.Request.AppRelativeCurrentExecutionFilePath, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    // Redirect(string) ends the response with a ThreadAbortException, so on this
                    // path the return below is not reached.
                    context.Response.Redirect(page);
                }
                return true;
            }
        }

        /// <summary>
        /// The application-relative page of a target: "~/Default" and "Default" are "~/Default.aspx".
        /// </summary>
        protected virtual string PageOf(string target)
        {
            // All leading slashes are trimmed, then "~/" is added. For example, "/Orders/Edit"
            // becomes "~/Orders/Edit.aspx", while "~/Report.ashx" keeps its extension.
            string page = target.StartsWith("~/", StringComparison.Ordinal) ? target : "~/" + target.TrimStart('/');
            return VirtualPathUtility.GetExtension(page).Length == 0 ? page + ".aspx" : page;
        }
    }
}
