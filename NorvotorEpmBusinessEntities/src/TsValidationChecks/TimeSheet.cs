/*
 * Serializable timesheet data: IDs, the resource login, the assignments and their times, with the
 * start date kept as a yyyy-MM-dd string.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Norvotor.Epm.BusinessEntities.TsValidationChecks
{
    [DataContract]
    public class TimeSheet
    {
        public const string DateFormat = "yyyy-MM-dd";

        [DataMember]
        public string StartTime;

        [DataMember]
        public Guid TimeSheetId;

        [DataMember]
        public Guid ResourceId;

        [DataMember]
        public string ResourceLogin;

        [DataMember]
        public Assignment[] Assignments;

        [DataMember]
        public decimal[] AssignmetTime;

        [DataMember] 
        public bool? HasActiveFilter;

        /// <summary>
        /// The getter parses StartTime with the invariant culture and throws if StartTime is null
        /// or in another format. The setter keeps only the date part.
        /// </summary>
        public DateTime StartDateTime
        {
            get { return DateTime.ParseExact(StartTime, DateFormat, CultureInfo.InvariantCulture); }

            set { StartTime = value.ToString(DateFormat); }
        }
    }
}
