using System.Security.Principal;

namespace Nirvana.Core.Security
{
	/// <summary>
	/// IFeatureAuthorizationService is blessed with the power of retrieving IFeatureProperty instance by providing 
	/// a feature instance and corresponding userrole, or implicitly by using the ambient <see cref="IAuthenticationService"/>.
	/// </summary>
    public interface IFeatureAuthorizationService : IFeatureAuthorizationProvider
    {   
        
        /// <summary>
        /// Gets the allowed roles for a specific feature in current work (typically authenticated request).
        /// </summary>
		string[] GetAllowedUserRolesForFeature(string feature, object userContext);

		/// <summary>
		/// Gets the <see cref="IFeatureProperties"/> instance, for a specific feature in current work (typically authenticated request).
		/// </summary>
		/// <param name="feature">instance used simply act as an identifier.</param>
		/// <returns>Instance of <see cref="IFeatureProperties"/>.</returns>
		IFeatureProperties GetSecurityPropertiesForFeature(string feature);

		/// <summary>
		/// Takes an explicit IPrincipal instead of the ambient IAuthenticationService user, so it
		/// can check users other than the current one. It returns only yes or no, with no
		/// IFeatureProperties detail.
		/// </summary>
		bool PrincipalHasFeature(IPrincipal principal, string reportFeature);
	}
}
