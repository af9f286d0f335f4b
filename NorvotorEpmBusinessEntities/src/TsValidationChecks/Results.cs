/*
 * Collects validation messages together with counts of approved and rejected assignments.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Norvotor.Epm.BusinessEntities.TsValidationChecks
{
    [DataContract]
    public class Results
    {
        /// <summary>
        /// Starts with an empty, non-null message list and both counts at zero.
        /// </summary>
        public Results()
        {
            Messages = new List<Message>(); NumberOfApprovedAssignments = 0; NumberOfRejectedAssignments = 0;
            
        }

        [DataMember]
        public List<Message> Messages;

        [DataMember]
        public int NumberOfApprovedAssignments;

        [DataMember]
        public int NumberOfRejectedAssignments;
    }
}
