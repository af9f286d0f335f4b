using Nirvana.Core.Common;
using Nirvana.Core.Process;
using Nirvana.Core.View;

namespace Nirvana.Development.View
{
    /// <summary>
    /// Stub view: it exposes no callbacks, ignores its controller, is always valid and never asks
    /// for validation.
    /// </summary>
    public class TestView : IView
    {
        #region IView Members

        public virtual ICallback GetCallback(string key)
        {
            // Always null, so callers must handle a missing callback.
            return null;
        }

        /// <summary>
        /// Gets or sets the controller that the view is associated with. The controller is used throughout the View's lifetime.
        /// </summary>
        /// <value>The controller that the view is associated with.</value>
        public Core.Process.ControllerBase Controller
        {
            // Always null. The setter discards the value, so a controller cannot be attached.
            get { return null; }
            set { }
        }

        /// <summary>
        /// Gets a value that indicates whether the view is valid or not. The value can be used by the controller to determine 
        /// if view information should be used or not.
        /// </summary>
        /// <value>true if view is valid; otherwise false.</value>
        public bool IsValid
        {
            get { return true; }
        }

        /// <summary>
        /// Checks whether this view should perform validation at specified target step. For example it is inefficient and 
        /// confusing to end users to throw structural validation exceptions at them in first entry steps.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [requires validation]; otherwise, <c>false</c>.
        /// </value>
        /// <returns>true if requires validation; otherwise false</returns>
        public bool RequiresValidation()
        {
            // Always false, so the controller never runs view validation.
            return false;
        }

        #endregion
    }
}
