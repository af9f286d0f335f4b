namespace Nirvana.Core.Common
{
    /// <summary>
    /// Specifies a callback method used by <see cref="Nirvana.Core.Navigation.INavigationProvider"/> to determine if an action is valid. The method is invoked at ANY state in the scenario
    /// </summary>
    public interface ICanDoCallback {  
        /// <summary>
        /// Checks wherever an action may be performed
        /// </summary>
        /// <returns>a boolean value indicating if the action is valid.</returns>
        bool Check();
    }
}
