using System;
using System.Threading;
using System.Web;
using Nirvana.Core.Common;
using Nirvana.Core.Security;
using Nirvana.Core.State;

namespace Nirvana.Web.HttpModules
{
	/// <summary>
	/// Http filter
	/// This filter handles all HTTP Requests to apply specific Nirvana Framework rules, i.e:
	/// - security checks
	/// - traceability
	/// - ...
	/// Part of the framework core
	/// </summary>
	public class WSFilter : IHttpModule
	{
		#region IHttpModule Members

		/// <summary>
		/// HTTP Module entry point.
		/// This allows Filter to modify Http Requests adding and executing framework rules.
		/// </summary>
		/// <param name="httpApp">Current HTTP Application</param>
		void IHttpModule.Init(HttpApplication httpApp)
		{
			// Handlers are attached once per HttpApplication instance, and ASP.NET may create
			// several of these instances.
			using (Tracing.NewTraceInputs(httpApp))
			{
				httpApp.Error += httpApp_Error;
				httpApp.PostAcquireRequestState += httpApp_PostAcquireRequestState;
			}
		}

		/// <summary>
		/// Dispose this instance of the class.
		/// </summary>
		void IHttpModule.Dispose()
		{
			using (Tracing.NewTraceInputs())
			{
			}
		}

		#endregion

		#region Http Events

		private void httpApp_Error(object sender, EventArgs e)
		{
			// Logs every error collected for the request, not just the last one.
			foreach (Exception ex in HttpContext.Current.AllErrors)
			{
				Logging.LogApplicationException(ex);
			}
		}

		private void httpApp_PostAcquireRequestState(object sender, EventArgs e)
		{
			try
			{
				Tracing.Trace(Core.Properties.Settings.Default.RequestedUrl,
				                HttpContext.Current.Request.HttpMethod,
				                HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath,
				                StateManager.Session.Id);

				// PreAuthenticate always runs first. Authenticate runs only when the user is still
				// not authenticated after it.
				AuthenticationManager.PreAuthenticate();
				if (!AuthenticationManager.IsAuthenticated)
				{
					AuthenticationManager.Authenticate();
				}
				// Set after authentication so that later code on this request thread sees the
				// authenticated user.
				Thread.CurrentPrincipal = AuthenticationManager.CurrentUser;
			}
			catch (Exception ex)
			{
				// ThreadAbortException is raised when a request is ended early, so it is not
				// logged. Every exception is still rethrown.
				if (!(ex is ThreadAbortException))
				{
					//Here we catch framework errors that aren't catch by error handler 
					//such an instanciation issues and web form rendering issues.
					//In order to avoid a more secure standard Error page, we remove all current request / session.

					//Inform Exception
					Logging.LogSystemException(ex);
				}
				// A bare throw keeps the original stack trace, and the exception reaches the Error
				// event.
				throw;
			}
		}

		#endregion
	}
}
