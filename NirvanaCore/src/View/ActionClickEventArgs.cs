using System;

namespace Nirvana.Core.View
{
    /// <summary>
    /// Used to bind actions to methods in a CodeBehind
    /// </summary>
    public class ActionClickEventArgs : EventArgs
    {
        /// <summary>
        /// Readonly, so the name is fixed once constructed; a null name is stored without checks.
        /// </summary>
        private readonly String _actionName;

        // ReSharper disable once UnusedMember.Global
        public ActionClickEventArgs(String actionName)
        {
            _actionName = actionName;
        }

        // ReSharper disable once UnusedMember.Global
        public string ActionName => _actionName;
    }
}
