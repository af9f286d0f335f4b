using System.Net;
using System.Security.Principal;
using System.Threading;
using Nirvana.Core;
using Nirvana.Core.Common;
using Nirvana.Core.Security;
using Nirvana.Core.Security.Principal;
using Nirvana.Core.State;

namespace Nirvana.Windows.Security {
	///<summary>
	///</summary>
	public class WindowsAuthenticationProvider : IAuthenticationProvider {
		private const string _authenticationKey = "__KF_IsAuthenticated__";

		private static readonly Principal _emptyPrincipal = new Principal(IdentityManager.GetEmptyIdentity());

		#region IAuthenticationProvider Members

		/// <summary>
		/// Current user information
		/// </summary>
		public Principal CurrentUser {
			// Never null; falls back to one shared empty principal.
			get { return CurrentPrincipal ?? _emptyPrincipal; }
		}

		/// <summary>
		/// Current principal information
		/// </summary>
		public Principal CurrentPrincipal {
			// Yields null when the thread principal is any other IPrincipal type, not only when
			// none is set.
			get { return Thread.CurrentPrincipal as Principal; }
		}

		public string UserSessionKey {
			get { return "__UserSessionKey__"; }
		}

		/// <summary>
		/// Whether or not an authenticated user has been identified.
		/// </summary>
		public bool IsAuthenticated {
			get {
				return CurrentPrincipal != null && CurrentPrincipal.Identity.IsAuthenticated;
			}
		}

		/// <summary>
		/// Whether or not a pass-through authentication has taken place.
		/// </summary>
		private bool IsAuthenticatedSession {
			get {
				object sessionMapValue = StateManager.Session[_authenticationKey];
				if(sessionMapValue == null) {
					return false;
				}
				// Throws if a non-bool value was stored under this key.
				return (bool) sessionMapValue;
			}
			set { StateManager.Session[_authenticationKey] = value; }
		}

		/// <summary>
		/// Discerns if this is a new session by checking if the authentication
		/// key exists in the session state.  If it does not, the session is
		/// marked as not authenticated.
		/// </summary>
		/// <returns></returns>
		public bool IsNewSession {
			get {
				object isAuthenticated = StateManager.Session[_authenticationKey];
				if(isAuthenticated == null) {
					// Reading this property has a side effect: it stores false under the key, so a
					// second read in the same session returns false.
					IsAuthenticatedSession = false;
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Represents the ID of the local session, derived from the hash code
		/// of the session state.
		/// </summary>
		private string LocalSessionId {
			get { return StateManager.Session.GetHashCode().ToString(); }
		}

		/// <summary>
		/// Invalidates the user's session.
		/// </summary>
		public void Logout() {
			using(Tracing.NewTraceInputs()) {
				StateManager.ClearSession();
				Thread.CurrentPrincipal = new Principal(IdentityManager.GetEmptyIdentity());
				// Written after the session is cleared, so the key exists again and IsNewSession
				// reads false after logout.
				IsAuthenticatedSession = false;
			}
		}

		/// <summary>
		/// Default pre-authenticate implementation
		/// </summary>
		public void PreAuthenticate() {
			using(Tracing.NewTraceInputs()) {
				// Nothing needed for windows pre-authentication
			}
		}

		/// <summary>
		/// Authenticates the current Windows user and sets the thread principal
		/// to the matching identity.
		/// </summary>
		public void Authenticate() {
			using(Tracing.NewTraceInputs()) {
				// The identity is looked up by the name of the Windows account running the
				// process.
				Thread.CurrentPrincipal = new Principal(IdentityManager.GetIdentity(WindowsIdentity.GetCurrent().Name));
				IsAuthenticatedSession = true;
			}
		}

		public ICredentials WebProxyCredentials(string domain) {
			// Unauthenticated callers get null rather than the process credentials.
			if(IsAuthenticated) {
				return CredentialCache.DefaultCredentials;
			}
			return null;
		}

		#endregion
	}
}
