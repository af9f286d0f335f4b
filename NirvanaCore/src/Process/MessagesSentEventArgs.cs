/*
 * Event arguments that carry one MessageContext, set in the constructor and exposed read-only.
 */
namespace Nirvana.Core.Process
{
    using System;
    using Nirvana.Core.Common;

    public class MessagesSentEventArgs : EventArgs
    {
        #region Private Fields
        private readonly MessageContext _messageContext;
        #endregion Private Fields

        #region Public Properties
        public MessagesSentEventArgs(MessageContext messageContext)
        {
            // Stored as given, so a null context stays null.
            _messageContext = messageContext;
        }

        /// <summary>
        /// Gets the message context for the Event.
        /// </summary>
        public MessageContext MessageContext
        {
            get { return _messageContext; }
        }
        #endregion Public Properties
    }
}
