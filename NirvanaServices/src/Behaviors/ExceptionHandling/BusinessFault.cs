using System;
using System.Runtime.Serialization;

namespace Nirvana.Services.Behaviors.ExceptionHandling
{
    /// <summary>
    /// The fault a Nirvana service returns when an operation fails on a business rule
    /// (a <see cref="Nirvana.Core.Business.BusinessException"/>).
    /// </summary>
    [DataContract(Namespace = "http://nirvana/3.1/services/faults")]
    public class BusinessFault
    {
        /// <summary>
        /// A parameterless constructor so the fault can be built when it is deserialized.
        /// </summary>
        public BusinessFault()
        {
        }

        public BusinessFault(Exception exception)
        {
            if (exception == null) throw new ArgumentNullException("exception");
            Message = exception.Message;
            // Only the message and the type's full name are sent. The stack trace and inner
            // exceptions are not included.
            ExceptionType = exception.GetType().FullName;
        }

        /// <summary>
        /// The (localized) message of the business error
        /// </summary>
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Full name of the exception's type on the server
        /// </summary>
        [DataMember]
        public string ExceptionType { get; set; }

        public override string ToString()
        {
            return Message;
        }
    }
}
