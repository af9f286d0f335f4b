using Nirvana.Core.Globalization;
using Nirvana.Core.Security;
using Nirvana.Core.State;
using Nirvana.Core.Common;
using System.Security;

namespace Nirvana.Core.Business
{
    /// <summary>
    ///     Front facade to access information on the framework usage
    /// </summary>
    public static class FrameworkFacade
    {
        /// <summary>
        ///     Returns a hello message with the info on the user accessing as well as the
        ///     server name
        /// </summary>
        public static string Ping()
        {
            // Authenticates on first use so that CurrentUser is set before its identity is read
            // below.
            if (!AuthenticationManager.IsAuthenticated)
            {
                AuthenticationManager.Authenticate();
            }

            // The host name is looked up through DNS on every call.
            return GlobalizationManager.Format("Hello from {0}@{1} in Session: {2}.",
                AuthenticationManager.CurrentUser.Identity.UserCode, GlobalizationManager.StringOf(System.Net.Dns.GetHostName()),
                StateManager.Session.Id);
        }

        /// <summary>
        ///     Turns tracing on and off. Tracing is normally turned off if release code is used.
        ///     to activate tracing so this method needs to be called before any tracing can
        ///     happen
        /// </summary>
        /// <param name="enable">True will turn on tracing and false off</param>
        /// <returns>The value being set</returns>
        public static bool EnableTracing(bool enable)
        {
            // Returns the requested value, not a read-back of Tracing.TracingEnabled.
            bool value = enable;
            Tracing.TracingEnabled = value;
            return value;
        }

        /// <summary>
        ///     Indicates the state of tracing, on or off
        /// </summary>
        public static bool IsTracingEnabled()
        {
            return Tracing.TracingEnabled;
        }
    }
}
