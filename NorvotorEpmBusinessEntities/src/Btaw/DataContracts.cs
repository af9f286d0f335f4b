/*
 * Two small serializable contracts: an actual-work amount with its high date, and a task reduced
 * to its ID and name.
 */
using System;
using System.Runtime.Serialization;

namespace Norvotor.Epm.BusinessEntities.Btaw
{
    [DataContract]
    public class ActualWorkOnTask
    {
        [DataMember]
        public decimal? ActualWork;

        [DataMember]
        public DateTime? HighDate;

        /// <summary>
        /// Starts at zero work, stamped with the local current time.
        /// </summary>
        public ActualWorkOnTask()
        {
            ActualWork = 0;
            HighDate = DateTime.Now;
        }
    }

    [DataContract]
    public class Task
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
