using CommonServiceLocator;
using Nirvana.Core.Navigation;

namespace Nirvana.Development.Navigation
{
    /// <summary>
    /// A navigation provider that does nothing. Transfer reports success without moving anywhere,
    /// for tests that need a provider but no navigation.
    /// </summary>
    public class EmptyTestNavigationProvider : NavigationProviderBase
    {
        /// <summary>
        /// Method that must be implemented for a specific test provider in order to start the navigation process.
        /// </summary>
        public override void Start()
        {
            //do nothing
        }

        /// <summary>
        /// Method that must be implemented for a specific test provider in order to stop the navigation process.
        /// </summary>
        /// <param name="restart">if set to <c>true</c> the navigation process will be restarted after the stop call has been completed.</param>
        public override void Stop(NavigationManager.StopReason reason, bool restart)
        {
            //do nothing
        }

        /// <summary>
        /// Method that must be implemented for a specific test provder in order to perform the navigation, and call all the appropiate methods (i.e. CallOnEnter).
        /// </summary>
        public override bool Transfer(string target)
        {
            return true;
        }

    }
}
