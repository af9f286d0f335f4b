namespace Nirvana.Core.Security
{
    /// <summary>
    /// IFeatureAuthorizationProvider is blessed with the power of retrieving IFeatureProperty instance by providing 
    /// a typed identifier (Feature instance) and corresponding userrole missing from emit.
    /// </summary>
    public interface IFeatureAuthorizationProvider
    {
        /// <summary>
        /// Returns roles as a string array, the same shape GetSecurityPropertiesForFeature takes as
        /// allowed roles.
        /// </summary>
        string[] FeatureNeedsRoles(string feature, object userContext);
        IFeatureProperties GetSecurityPropertiesForFeature(string feature,string[] allowedRolesForCurrentUser, object userContext);
    }
}
