namespace Nirvana.Core.Process
{
    using System;
    using System.Collections;

    /// <summary>
    /// Event data naming an action and its parameter table. Both are stored as given and may be
    /// null.
    /// </summary>
    public class ActionEventArgs : EventArgs
    {
        #region Private fields
        /// <summary>
        /// The empty-string default is always replaced by the constructor argument, even when that
        /// argument is null.
        /// </summary>
        private readonly string _actionName = string.Empty;
        private readonly Hashtable _actionParameters = null;
        #endregion Private fields
        #region Constructors

        public ActionEventArgs(string actionName, Hashtable actionParameters)
        {
            _actionName = actionName;
            _actionParameters = actionParameters;
        }
        #endregion
        #region Public properties

        /// <summary>
        /// Gets the name of the action.
        /// </summary>
        /// <value>The name of the action.</value>
        public string ActionName
        {
            get { return _actionName; }
        }

        /// <summary>
        /// Gets the action parameters.
        /// </summary>
        /// <value>The action parameters.</value>
        public Hashtable ActionParameters
        {
            get { return _actionParameters; }
        }
        #endregion
    }
}
