/*
 * Shorthand extension methods on IServiceLocator, such as Operation's ServiceLocator. Each
 * resolves one framework service interface by calling GetInstance on the given locator.
 * Resolution, lifetime and failure behaviour all come from the locator; for a NirvanaContainer,
 * the call ends in Unity's Resolve.
 */
namespace Nirvana.Core
{
    using CommonServiceLocator;
    using Nirvana.Core.Codes;
    using Nirvana.Core.Diagnostics;
    using Nirvana.Core.Globalization;
    using Nirvana.Core.Security;
    using Nirvana.Core.Security.Principal;
    using Nirvana.Core.Transactions;

    public static class ServiceLocatorExtensions
    {
        public static IDiagnosticsService Diagnostics(this IServiceLocator serviceLocator)
        {
            return serviceLocator.GetInstance<IDiagnosticsService>();
        }

        public static IAuthenticationService Authentication(this IServiceLocator serviceLocator)
        {
            return serviceLocator.GetInstance<IAuthenticationService>();
        }

        public static IFeatureAuthorizationService Authorization(this IServiceLocator serviceLocator)
        {
            return serviceLocator.GetInstance<IFeatureAuthorizationService>();
        }

        public static IIdentityService Identity(this IServiceLocator serviceLocator)
        {
            return serviceLocator.GetInstance<IIdentityService>();
        }

        public static IGlobalizationService Globalization(this IServiceLocator serviceLocator)
        {
            return serviceLocator.GetInstance<IGlobalizationService>();
        }

        public static IImpersonator Impersonator(this IServiceLocator serviceLocator)
        {
            return serviceLocator.GetInstance<IImpersonator>();
        }

        /// <summary>
        /// Passes the name as the registration key, selecting a named IImpersonator. The overload
        /// above uses the default, unnamed registration.
        /// </summary>
        public static IImpersonator Impersonator(this IServiceLocator serviceLocator, string name)
        {
            return serviceLocator.GetInstance<IImpersonator>(name);
        }

        /// <summary>
        /// Resolves ICodeProvider, a different interface from the ICodeService that CodeService
        /// returns.
        /// </summary>
        public static ICodeProvider CodeProvider(this IServiceLocator serviceLocator)
        {
            return serviceLocator.GetInstance<ICodeProvider>();
        }

        /// <summary>
        /// Returns the ISessionService registration, not an ISession like those
        /// SessionManager.CreateSession produces.
        /// </summary>
        public static ISessionService Session(this IServiceLocator serviceLocator)
        {
            return serviceLocator.GetInstance<ISessionService>();
        }

        public static ICodeService CodeService(this IServiceLocator serviceLocator)
        {
            return serviceLocator.GetInstance<ICodeService>();
        }
    }
}
