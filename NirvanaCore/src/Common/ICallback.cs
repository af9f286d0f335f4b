namespace Nirvana.Core.Common
{
    /// <summary>
    /// Specifies a callback method used by <see cref="Nirvana.Core.Navigation.INavigationProvider"/> to execute before submitting to a child scenario
    /// </summary>
    public interface ICallback
    {
        /// <summary>
        /// Runs the callback method
        /// </summary>
        void Run();
    }
}
