using CommonServiceLocator;

namespace Nirvana.Core
{
    /// <summary>
    /// Common contract for services, exposing the service locator.
    /// </summary>
    public interface INirvanaService
    {
        /// <summary>
        /// The service locator of the service.
        /// </summary>
        IServiceLocator ServiceLocator { get; }
    }
}
