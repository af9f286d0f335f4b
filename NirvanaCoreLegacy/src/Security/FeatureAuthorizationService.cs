/*
 * Answers which roles a feature needs and whether a principal may use a feature, for the
 * IFeatureAuthorizationService interface. Most members forward to AuthorizationManager, some
 * through its static members and some through AuthorizationManager.CurrentProvider. Each call runs
 * inside a Tracing.NewTraceInputs scope that receives the arguments. PrincipalHasFeature is the
 * only member with logic of its own, and it is built on GetAllowedUserRolesForFeature.
 */
using System;
using System.Security.Principal;
using Nirvana.Core.Services;
using Nirvana.Core.Common;
using Nirvana.Core.Security;
using Nirvana.Core.Security.Principal;

namespace Nirvana.Core.Legacy.Security
{
    class FeatureAuthorizationService : IFeatureAuthorizationService
    {
        #region IFeatureAuthorizationProvider Members

        public string[] FeatureNeedsRoles(string feature, object userContext)
        {
            using (Tracing.NewTraceInputs(feature, userContext))
            {
                return AuthorizationManager.CurrentProvider.FeatureNeedsRoles(feature, userContext);
            }
        }

        public string[] GetAllowedUserRolesForFeature(string feature, object userContext)
        {
            using (Tracing.NewTraceInputs(feature, userContext))
            {
                return AuthorizationManager.GetAllowedUserRolesForFeature(feature, userContext);
            }
        }

        public IFeatureProperties GetSecurityPropertiesForFeature(string feature)
        {
            using (Tracing.NewTraceInputs(feature))
            {
                return AuthorizationManager.GetSecurityPropertiesForFeature(feature);
            }
        }

        public IFeatureProperties GetSecurityPropertiesForFeature(string feature, string[] allowedRolesForCurrentUser, object userContext)
        {
            using (Tracing.NewTraceInputs(feature, allowedRolesForCurrentUser, userContext))
            {
                return AuthorizationManager.CurrentProvider.GetSecurityPropertiesForFeature(feature, allowedRolesForCurrentUser, userContext);
            }
        }

        #endregion

        #region IFeatureAuthorizationService Members

        /// <summary>
        /// Grants access when the principal is in any one of the feature's allowed roles, looked up
        /// with a null userContext. For example, with roles {"Admin","Viewer"} and a principal in
        /// Viewer only, the loop returns true on the second role. With no matching role, or an
        /// empty role list, it returns false.
        /// </summary>
        public bool PrincipalHasFeature(IPrincipal principal, string reportFeature)
        {
            using (Tracing.NewTraceInputs(principal, reportFeature))
            {
                if (principal == null) throw new ArgumentNullException("principal");

                if (reportFeature == null) throw new ArgumentNullException("reportFeature");

                // An empty feature name means no restriction, so it is allowed before any role
                // lookup.
                if (reportFeature == string.Empty)
                    return true;

                string[] reportRoles = GetAllowedUserRolesForFeature(reportFeature, null);

                foreach (string reportRole in reportRoles)
                {
                    if (principal.IsInRole(reportRole))
                        return true;
                }

                return false;
            }
        }

        #endregion
    }
}
