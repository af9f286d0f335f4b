using Nirvana.Core.Common;
using System.Collections.Generic;

namespace Nirvana.Core.Navigation
{
	/// <summary>
	/// Supplies the ICanDoCallback check and the ICallback hooks INavigationProvider invokes around
	/// an action in view and controller, plus the parameters handed between steps.
	/// </summary>
	public interface IActionCallbackContainer
    {
        /// <summary>
        /// Retrieves the ICanDoCallback used by the INavigationProvider to that check that a particular action is valid at any state.
        /// </summary>
        /// <returns>an instance of InPageCallback</returns>
        ICanDoCallback GetCanDoInControllerCallback();

        /// <summary>
        /// Retrieves the Callback used by the INavigationProvider to that is invoked before the View receives the event.
        /// </summary>
        /// <returns>an instance of InPageCallback</returns>
        ICallback GetOnBeforeInViewCallback();

        /// <summary>
        /// Retrieves the Callback used by the INavigationProvider to that is invoked when the View receives the event.
        /// </summary>
        /// <returns>an instance of InPageCallback</returns>
        ICallback GetOnActionInControllerCallback();

        /// <summary>
        /// Retrieves the Callback used by the INavigationProvider to that is invoked when the View receives the event.
        /// </summary>
        /// <returns>an instance of InPageCallback</returns>
        ICallback GetOnAfterInControllerCallback();

        /// <summary>
        /// Retrieves the Callback used by the INavigationProvider to that is invoked after the View receives the event.
        /// </summary>
        /// <returns>an instance of InPageCallback</returns>
        ICallback GetOnAfterInViewCallback();

        /// <summary>
        /// Step parameters come back keyed by name. PassStepParameters takes no arguments, so it
        /// works from state held by the implementation.
        /// </summary>
        Dictionary<string, object> RetrieveStepParameters();
        void PassStepParameters();
    }
}
