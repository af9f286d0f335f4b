/*
 * An immutable serializable validation message with its text, an optional assignment ID and a
 * BWinValue.
 */
using System;
using System.Runtime.Serialization;

namespace Norvotor.Epm.BusinessEntities.TsValidationChecks
{
    [DataContract]
    public class Message
    {
        [DataMember]
        public decimal BWinValue { get; private set; }

        [DataMember]
        public Nullable<Guid> AssignmentId { get; private set; }

        [DataMember]
        public string Text { get; private set; }

        public Message(Nullable<Guid> assnUid, decimal bWinValue, string text)
        {
            AssignmentId = assnUid;
            BWinValue = bWinValue;
            Text = text;
        }

        /// <summary>
        /// The shorter overloads chain through here to the full constructor, defaulting BWinValue
        /// to 3 and AssignmentId to null. For example, new Message("x") ends as (null, 3, "x").
        /// </summary>
        public Message(Nullable<Guid> assnUid, string text) : this(assnUid, 3m, text) { }

        public Message(string text) : this(null, text) { }


        public Message(decimal bWinValue, string text) : this(null, bWinValue, text) { }

    }
}
