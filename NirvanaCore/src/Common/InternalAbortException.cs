using System;
using System.Runtime.Serialization;

namespace Nirvana.Core.Common
{
    /// <summary>
    ///     Internal abort exception, is thrown when the business code
    ///     indicates that the transaction needs to be aborted and that the
    ///     client app should not log the error (dont show message box)
    /// </summary>
    [Serializable]
    internal class InternalAbortException : FrameworkException
    {
        #region Instance members

        /// <summary>
        /// True unless the bool constructor sets it; every other constructor keeps this default.
        /// </summary>
        private readonly bool _showMessage = true;

        /// <summary>
        ///     Root constructor
        /// </summary>
        public InternalAbortException()
        {
        }

        /// <summary>
        /// Lets the thrower choose whether the client shows a message for this abort.
        /// </summary>
        public InternalAbortException(bool showMessage)
        {
            _showMessage = showMessage;
        }

        /// <summary>
        ///     Constructor that takes a MC
        /// </summary>
        /// <param name="mc"></param>
        public InternalAbortException(MessageContext mc)
            : base(mc)
        {
        }

        /// <summary>
        ///     Constructor. Takes a string and creates a new MC based
        ///     on the string.
        ///     The string can have the following format: key=value.
        ///     If it doesn't have that format the value will automatically be set
        ///     to the default exception code
        /// </summary>
        /// <param name="message">Message to add. Must have the key=value format</param>
        public InternalAbortException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///     Serializtion constructor
        /// </summary>
        protected InternalAbortException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        ///     Constructor which takes a string and an inner exception. This is usually used if you want to add
        ///     an extra layer of information on top of a thrown exception.
        ///     to create a new exception with the inner exception
        /// </summary>
        /// <param name="message">Message to add</param>
        /// <param name="innerException">Exception that causes this exception</param>
        public InternalAbortException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Fixed at construction; false only when built with showMessage set to false.
        /// </summary>
        public bool ShowMessage
        {
            get { return _showMessage; }
        }

        #endregion
    }
}
