namespace Nirvana.Core.Common
{
    using System;
    using System.Resources;
    using System.Runtime.Serialization;

    using Nirvana.Core.Globalization;
    using Nirvana.Core.Resources;
    using Nirvana.Core.State;

    using Settings = Nirvana.Core.Properties.Settings;

    /// <summary>
    /// Implements exceptions thrown by the framework.
    /// </summary>
    [Serializable]
    public class FrameworkException : Exception
    {
        // field is not serializable, we just want an in memory representation of the context.
        [NonSerialized]
        private MessageContext _messageContext;

        /// <summary>
        /// Initializes a new instance of the FrameworkException class with no message/resourceKey, logMessage and inner exception.
        /// </summary>
        public FrameworkException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the FrameworkException class with the specified message context and inner exception.
        /// </summary>
        /// <param name="mc">The message context.</param>
        public FrameworkException(MessageContext mc) : this(mc, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the FrameworkException class with the specified message context and inner exception.
        /// </summary>
        /// <param name="mc">The message context.</param>
        /// <param name="innerException">The inner exception which provides details on the reason for this exception.</param>
        /// <remarks>The client specific exception message will be set as message. The ExceptionThrown route will be executed.</remarks>
        public FrameworkException(MessageContext mc, Exception innerException)
            : base(mc == null ? "FWK_00016" : GlobalizationManager.StringOf(mc), innerException)
        {
            // When mc is null the base message is the fixed key "FWK_00016" instead of a formatted
            // string, and MessageContext stays null.
            _messageContext = mc;
        }

        /// <summary>
        /// Initializes a new instance of the FrameworkException class with the specified results and no inner exception.
        /// </summary>
        /// <param name="message">The client specific exception message.</param>
        /// <remarks>The client specific exception message will be set as message. The ExceptionThrown route will be executed.</remarks>
        public FrameworkException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the FrameworkException class with serialized data.
        /// </summary>
        /// <param name="info">The serialized object data <see cref="SerializationInfo"/> about the exception being thrown.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        /// <remarks>This method is called during deserialization to reconstitute the exception object transmitted over a stream.</remarks>
        protected FrameworkException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the FrameworkException class with a specified message and inner exception.
        /// </summary>
        /// <param name="message">The client specific exception message.</param>
        /// <param name="innerException">The inner exception which provides details on the reason for this exception.</param>
        /// <remarks>The client specific exception message will be set as message. The ExceptionThrown route will be executed.</remarks>
        public FrameworkException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Gets or sets the message context associated with this exception.
        /// </summary>
        /// <value>The <see cref="MessageContext"/> associated with this exception.</value>
        public MessageContext MessageContext
        {
            // This is null when the instance was built from a plain message or the parameterless
            // constructor, and after deserialization, because only the MessageContext constructors
            // set the field and the field is never serialized.
            get { return this._messageContext; }
            // Setting the context afterwards leaves Message unchanged, since Message was fixed
            // when the base constructor ran.
            set { this._messageContext = value; }
        }
    }
}
