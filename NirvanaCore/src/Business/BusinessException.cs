using System;
using System.Runtime.Serialization;
using Nirvana.Core.Common;

namespace Nirvana.Core.Business
{
    /// <summary>
    ///     Exception that is specialized for business exceptions. This exception can hold messages. It can
    ///     be created with a string which will in this case be added as a message or it can be created with
    ///     an empty message context which then should be filled by the user.
    /// </summary>
    [Serializable]
    public class BusinessException : FrameworkException
    {

        /// <summary>
        ///     Root constructor
        /// </summary>
        public BusinessException()
        {
        }

        /// <summary>
        ///     Constructor, takes a message and creates a message context based on it
        /// </summary>
        /// <param name="message">Exception message</param>
        public BusinessException(String message)
            : base(message)
        {
            // The text serves both as the base exception message and as the error code in a new
            // context, so Message below returns this same text.
            MessageContext = new MessageContext();
            MessageContext.AddErrorMessage(message);
        }

        /// <summary>
        ///     Constructor, takes a message and creates a message context based on it
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="args">Arguments</param>
        public BusinessException(String message, params object[] args)
            : base(message)
        {
            MessageContext = new MessageContext();
            // The args are stored as parameters of the error entry; the base message keeps the
            // text without them.
            MessageContext.AddErrorMessage(message, args);
        }

        /// <summary>
        ///     Constructor which takes a string and an inner exception. This is usually used if you want to add
        ///     an extra layer of information on top of a thrown exception.
        ///     to create a new exception with the inner exception
        /// </summary>
        /// <param name="message">Message to add</param>
        /// <param name="innerException">Exception that causes this exception</param>
        public BusinessException(String message, Exception innerException)
            : base(message, innerException)
        {
            MessageContext = new MessageContext();
            // The inner exception is kept only by the base; the context holds just the text.
            MessageContext.AddErrorMessage(message);
        }

        /// <summary>
        ///     Constructor which takes a string and an inner exception. This is usually used if you want to add
        ///     an extra layer of information on top of a thrown exception.
        ///     to create a new exception with the inner exception
        /// </summary>
        /// <param name="message">Message to add</param>
        /// <param name="innerException">Exception that causes this exception</param>
        /// <param name="args">Message arguments</param>
        public BusinessException(String message, Exception innerException, params object[] args)
            : base(message, innerException)
        {
            MessageContext = new MessageContext();
            MessageContext.AddErrorMessage(message, args);
        }

        /// <summary>
        ///     Constructor that creates a business exception base on a MessageContext
        /// </summary>
        /// <param name="messageContext"></param>
        public BusinessException(MessageContext messageContext) :
            base(messageContext)
        {
        }

        /// <summary>
        ///     Constructor that creates a business exception base on a MessageContext
        ///     and with an inner exception
        /// </summary>
        /// <param name="messageContext"></param>
        /// <param name="innerException"></param>
        public BusinessException(MessageContext messageContext, Exception innerException) :
            base(messageContext, innerException)
        {
        }

        /// <summary>
        ///     Serialization constructor
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context</param>
        protected BusinessException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        ///     Returns the message of the exception
        /// </summary>
        public override string Message
        {
            get
            {
                // When messages are present, the code of the first error entry takes the place of
                // the base message text.
                if (MessageContext != null && MessageContext.MessageCount > 0)
                {
                    return (string)MessageContext.GetErrorMessages()[0]["CODE"];
                }

                // An empty base message is reported as null rather than as an empty string.
                return base.Message != null && base.Message.Length > 0 ? base.Message : null;
            }
        }
    }
}
