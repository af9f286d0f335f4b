using System;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Configuration;
using Nirvana.Core.Common;
using Nirvana.Core.Globalization;
using Nirvana.Core.Process;
using Nirvana.Core.Security;
using Nirvana.Core.State;
using Nirvana.Core.Navigation;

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
    public class Filter : IHttpModule
    {
        /// <summary>
        /// Nom de la clé dans le seesion associé à un token CSRF
        /// </summary>
        private const string CsrfToken = "CsrfToken";

        /// <summary>
        /// Object used for synchronization
        /// </summary>
        private static readonly object LockObject = new object();

        private static int _unhandledExceptionCount;

        /// <summary>
        /// Identifiant de la session ASP.NET en cours, utilisé pour le traçage.
        /// </summary>
        private static string AspSessionId
        {
            // Placeholders keep the trace value non-null outside a request or before session state
            // exists.
            get
            {
                if (HttpContext.Current != null)
                {
                    if (HttpContext.Current.Session == null)
                        return "no session";
                    return HttpContext.Current.Session.SessionID;
                }
                return "no httpcontext";
            }
        }

        #region Valider l'encodage des request
        /// <summary>
        /// Encodage à utiliser lors des requêtes de type POST
        /// </summary>
        private static readonly Encoding Encoding;

        /// <summary>
        /// Initialise l'encodage accepté par les requêtes
        /// </summary>
        static Filter()
        {
        	// An empty setting, or a name GetEncoding rejects, leaves Encoding null. Requests then
        	// pass with any of the four Unicode encodings below.
        	string exp = Properties.Settings.Default.ValidRequestEncoding;
			if (!string.IsNullOrEmpty(exp))
			{
				try
				{
					Encoding = Encoding.GetEncoding(exp);
				}
				catch (ArgumentException)
				{
					// Si la valeur configurée n'est pas un
					// encodage valide.
					Encoding = null;
				}
			}
        }

        /// <summary>
        /// Valide que l'encodage de la requête en cours correspond
        /// à celui attendu.
        /// </summary>
        private static bool IsValidRequestEncoding()
        {
			// With a configured encoding, only an equal ContentEncoding passes.
			if (Encoding != null)
				return HttpContext.Current.Request.ContentEncoding.Equals(Encoding);

        	// Les encodages web le plus utilisés
        	// Note: Preference va à l'encodage indiqué dans le message, mais
			// ce dernier peut être compromis par un intermédiaire...
			return HttpContext.Current.Request.ContentEncoding != null && (
				HttpContext.Current.Request.ContentEncoding is UTF7Encoding ||
				HttpContext.Current.Request.ContentEncoding is UTF8Encoding ||
				HttpContext.Current.Request.ContentEncoding is UnicodeEncoding ||
				HttpContext.Current.Request.ContentEncoding is UTF32Encoding
				);
        }

        #endregion

        #region IHttpModule Members

        /// <summary>
        /// HTTP Module entry point.
        /// This allows Filter to modify Http Requests adding and executing framework rules.
        /// </summary>
        /// <param name="httpApp">Current HTTP Application</param>
        void IHttpModule.Init(HttpApplication httpApp)
        {
            using (Tracing.NewTraceInputs(httpApp))
            {
                lock(LockObject)
                {
                    // Init runs for every HttpApplication instance the pool creates, so this
                    // domain handler can be attached more than once. The flag in the handler still
                    // limits logging to one exception.
                    AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                }
                httpApp.Error += HttpAppError;
                httpApp.PostAcquireRequestState += HttpAppPostAcquireRequestState;
                httpApp.PostRequestHandlerExecute += HttpAppPostRequestHandlerExecute;
                httpApp.BeginRequest += HttpAppBeginRequest;
            }
        }

        /// <summary>
        /// HEAD requests get status 200 and an empty body before authentication, session state or
        /// any handler runs. CompleteRequest skips straight to EndRequest.
        /// </summary>
        private static void HttpAppBeginRequest(object sender, EventArgs e)
        {
            var httpApp = (HttpApplication)sender;
            if (httpApp.Request.HttpMethod.Equals("HEAD", StringComparison.OrdinalIgnoreCase))
            {
                httpApp.Response.StatusCode = 200;
                httpApp.CompleteRequest();
            }
        }

        /// <summary>
        /// Dispose this instance of the class.
        /// </summary>
        void IHttpModule.Dispose()
        {
        }

        #endregion
        
        /// <summary>
        /// Interlocked.Exchange sets the flag to 1 and returns the old value. Only the first
        /// unhandled exception in the app domain's lifetime is logged, because the flag is never
        /// reset.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            //Errors could start an exception raise, so we need to catch first
            //in a locked context.
            //For non ThreadAbortException that should end system execution.

            if (Interlocked.Exchange(ref _unhandledExceptionCount, 1) != 0)
                return;
			
            Logging.LogSystemError(e.ExceptionObject.ToString());
        }

        /// <summary>
        /// Handles asp exceptions marking request complete.
        /// </summary>
        /// <param name="sender">Assembly hosting on Current Application Domain that generates this event</param>
        /// <param name="e">Event arguments</param>
        private static void HttpAppError(object sender, EventArgs e)
        {
            // AllErrors is null when the error event fires without recorded exceptions.
            if (HttpContext.Current.AllErrors != null)
            {
                foreach (var ex in HttpContext.Current.AllErrors)
                {
                    Logging.LogApplicationException(ex);
                }
            }

            //Incrémente le compteur d'exceptions non gérées
            Monitoring.IncrementCounterBy("Unhandled exceptions", 1);

            //In case we hit any error due exception we log the exception
            //as handled, nilifying system handling.
            AuthenticationManager.Logout();

            //Session may not be present in case of error while creating session on Global.asax
            //if errors due unexistent sessions, this has to be managed with onSessionStart without adding information
            //to session.
            if (HttpContext.Current != null && HttpContext.Current.Session != null)
            {
            	HttpContext.Current.Session.Abandon();
            }

			// Si la configuration web.config prévoit une redirection
			// en erreur globale on l'invoque.
			var configuration = WebConfigurationManager.OpenWebConfiguration("~");
			// web.config is read on every error. Only Mode On redirects; RemoteOnly and Off leave
			// ASP.NET's own handling.
			var section = configuration.GetSection("system.web/customErrors") as CustomErrorsSection;
        	if (section != null && section.Mode == CustomErrorsMode.On)
        		NavigationManager.GoError();
        }

        private static void HttpAppPostRequestHandlerExecute(object sender, EventArgs e)
        {
            try
            {
                if (HttpContext.Current.Session != null)
                {
                    using (Tracing.NewTraceInputs(sender, e))
                    {
                        StateManager.Request.Clear(); //free request subcontext

						#region Get Cache Rules
						//if output is of type application/* (js, json...), we allow cache even in secure pages.
						//text/html is very important, because is the content type generated by 500 errors or 404 not founds, default web errors
						//so, we avoid to cache them.

						if (!HttpContext.Current.Response.ContentType.Contains("application/"))
						{
							// Use the Cache object:
							HttpContext.Current.Response.Cache.SetCacheability(HttpCacheability.NoCache);

							// set pragma
							HttpContext.Current.Response.AddHeader("Pragma", "no-cache");
						}
					    #endregion

                        // Esta página no es de WebSeal ... le cambio el Content Type a quien corresponda.
                        if (HttpContext.Current.Response.ContentType == "text/html" &&
                            !string.IsNullOrEmpty(Core.Properties.Settings.Default.ContentTypeForWebSeal))
                        {
                            // Only the exact value "text/html" is replaced, after the cache
                            // headers above were set.
                            HttpContext.Current.Response.ContentType = Core.Properties.Settings.Default.ContentTypeForWebSeal;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A ThreadAbortException is how Response.End and redirects end a request, so it is
                // not treated as a failure. The runtime rethrows it after this block.
                if (!(ex is ThreadAbortException))
                {
                    //Here we catch framework errors that aren't catch by error handler 
                    //such an instanciation issues and web form rendering issues.
                    //In order to avoid a more secure standard Error page, we remove all current request / session.

                    //Inform Exception
                    Logging.LogSystemException(ex);
                    //Force clean authentication
                    AuthenticationManager.Logout();
                    //Send Error Redirect
                    NavigationManager.GoError();
                }
            }
        }

    	/// <summary>
    	/// Forwards to the virtual method so derived modules can override the per-request checks.
    	/// </summary>
    	private void HttpAppPostAcquireRequestState(object sender, EventArgs e)
        {
            PostAcquireRequestState(sender, e);
        }

        /// <summary>
        /// Order matters. Services are authenticated without session, CSRF or navigation checks.
        /// Pages check encoding first, then session, CSRF, authentication, culture and step
        /// navigation.
        /// </summary>
        protected virtual void PostAcquireRequestState(object sender, EventArgs e)
        {
            try
            {
                Tracing.Trace(Core.Properties.Settings.Default.RequestedUrl,
                    HttpContext.Current.Request.HttpMethod,
                    HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath,
                    AspSessionId);
				
				#region Authentication
				// The extension comparison ignores case, so "~/Api/Orders.SVC" counts as a
				// service.
				if (GlobalizationManager.Compare(Path.GetExtension(HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath), ".svc", true) == 0 ||
					GlobalizationManager.Compare(Path.GetExtension(HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath), ".asmx", true) == 0)
				{
					AuthenticationManager.PreAuthenticate();
					if (!AuthenticationManager.IsAuthenticated)
					{
						AuthenticationManager.Authenticate();
					}
					// Services get CurrentUser directly; pages wrap it in NotSerializablePrincipal
					// below.
					Thread.CurrentPrincipal = AuthenticationManager.CurrentUser;
				} 
				else 
				{
				    // A browser without callbacks is only logged, never rejected.
				    if (!HttpContext.Current.Request.Browser.SupportsCallback)
				    {
				        Logging.LogFrameworkInfo(Core.Properties.Settings.Default.NoBrowserCallbacks);
				    }

					// A failed encoding check throws into the catch below. The configured
					// ErrorPage is exempt and returns before any session or authentication check.
					if (!IsValidRequestEncoding()) // Si el encoding no es válido!
					{
						// Este check se pasa primero porque ErrorPage se considera válida
						// en ciertos casos a pesar de que desde el browser se manden valores.
						if (HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath.Equals(
							Core.Properties.Settings.Default.ErrorPage))
							return;

						// Estamos usando el encoding en un request POST, y no es válido
						Logging.LogFrameworkError(
							GlobalizationManager.Format(Core.Properties.Settings.Default.UnsupportedEncoding,
								HttpContext.Current.Request.ContentEncoding != null ? HttpContext.Current.Request.ContentEncoding.EncodingName : ""));
						throw new FrameworkException(
							string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, 
								"Unsupported encoding: {0}", 
								HttpContext.Current.Request.ContentEncoding));
					}

					// Without session state (e.g. a handler that does not require it), none of the
					// checks below run.
					if (HttpContext.Current.Session != null)
					{
						// Security: use a proper authentication manager on Nirvana.Core for Authentication.
						if (AuthenticationManager.IsNewSession)
						{
							if (StateManager.Session != null)
							{
								// Generar un nuevo token CSRF por nueva session
								var tokenCsrf = Guid.NewGuid().ToString();

								// Guardar este token en la nueva session
								StateManager.Session[CsrfToken] = tokenCsrf;
							}

							//QueryString detection to avoid query string attacks
							if (HttpContext.Current.Request.QueryString.HasKeys())
							{
								// A new session that arrives with a query string is sent to the
								// direct-access scenario; without one it goes home.
								NavigationManager.GoDirectAccess();
							}
							else
							{
								NavigationManager.GoHome();
							}
						}
						else if (StateManager.Session[CsrfToken] == null)
						{
							// An existing session without a token is rejected. The catch below
							// logs it, logs the user out and shows the error page when
							// customErrors is On.
							throw new FrameworkException("CsrfToken not found in active session");
						}

						// PreAuthenticate always runs; Authenticate runs only when the user is
						// still not authenticated.
						AuthenticationManager.PreAuthenticate();
						if (!AuthenticationManager.IsAuthenticated)
						{
							AuthenticationManager.Authenticate();
						}
						Thread.CurrentPrincipal = new NotSerializablePrincipal(AuthenticationManager.CurrentUser);

						//Sets Culture for all active pages
						Thread.CurrentThread.CurrentUICulture = GlobalizationManager.CurrentCulture;
						// Both cultures come from GlobalizationManager, so later formatting on
						// this thread uses the user's culture.
						Thread.CurrentThread.CurrentCulture = GlobalizationManager.CurrentCulture;

						//Force allowed Navigation in .aspx selection
						if (ControllerBase.Current != null)
						{
						    using (Tracing.NewTraceInputs(sender, e))
						    {
						        // Only .aspx requests are held to the current step.
						        if (GlobalizationManager.Compare(Path.GetExtension(HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath), ".aspx", true) == 0)
						        {
						            // A query string is allowed only while the running scenario's
						            // name ends with DirectAccessScenario.
						            if (!ControllerBase.Current.ScenarioName.EndsWith(Core.Properties.Settings.Default.DirectAccessScenario) &&
						                HttpContext.Current.Request.QueryString.HasKeys())
						            {
						                NavigationManager.GoDirectAccess();
						            }
						            else if (GlobalizationManager.Compare(
						                         ControllerBase.Current.CurrentStepUrl + ".aspx", HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath,
						                         true) != 0)
						            {
						                // The page must equal CurrentStepUrl + ".aspx", ignoring
						                // case. For example, step "~/Orders/Edit" allows only
						                // "~/Orders/Edit.aspx"; any other page is logged and sent
						                // home.
						                Logging.LogFrameworkInfo(GlobalizationManager.Format(Core.Properties.Settings.Default.IllegalAccess,
						                    HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath, ControllerBase.Current.CurrentStepUrl));
						                NavigationManager.GoHome();
						            }
						        }
						    }
						}
					}
				}
                #endregion
            }
            catch (Exception ex)
            {
                // With customErrors On, the exception ends here after GoError. Otherwise it is
                // rethrown so ASP.NET handles it.
                if (!(ex is ThreadAbortException))
                {
                    try
                    {
                        //Here we catch framework errors that aren't catch by error handler 
                        //such an instanciation issues and web form rendering issues.
                        //In order to avoid a more secure standard Error page, we remove all current request / session.

                        //Inform Exception
                        Logging.LogSystemException(ex);
                        AuthenticationManager.Logout();
                        // Nos fijamos si customErrors mode está on...
                        if (IsCustomErrorsModeOn())
                        {
                            NavigationManager.GoError();
                        }
                    }
                    catch (Exception)
                    {
                        // If logging, logout or GoError itself fails, GoError is tried once more
                        // when On. Otherwise that newer exception is rethrown.
                        if (IsCustomErrorsModeOn())
                        {
                            NavigationManager.GoError();
                        }
                        else
                        {
                            throw;
                        }
                    }
                    // Reached only when the cleanup above succeeded; rethrows the original
                    // exception.
                    if (!IsCustomErrorsModeOn())
                    {
                        throw;
                    }
                }
            }
        }

		//Helper para conocer el valor de CustomErrors
		private static bool IsCustomErrorsModeOn()
		{
			// Reads web.config on each call, with no caching. RemoteOnly counts as off.
			var configuration = WebConfigurationManager.OpenWebConfiguration("~");
			var section = configuration.GetSection("system.web/customErrors") as CustomErrorsSection;
			return section != null && section.Mode == CustomErrorsMode.On;
		}
    }
}
