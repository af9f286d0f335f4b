/*
 * Holds an amount of work in hours for one day, with the day kept as a yyyy-MM-dd string for
 * serialization.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Norvotor.Epm.BusinessEntities.TsValidationChecks
{
    [DataContract]
    public class ActualWork
    {
        [DataMember]
        public decimal WorkInHours;

        [DataMember]
        public string Date;

        public ActualWork(decimal workInHours, DateTime date)
        {
            WorkInHours = workInHours;
            Date = date.ToString(@"yyyy-MM-dd");
        }

        /// <summary>
        /// Parses Date back with the invariant culture. The time of day is not stored, so the
        /// result is always at midnight.
        /// </summary>
        public DateTime DateTime
        {
            get { return DateTime.ParseExact(Date, @"yyyy-MM-dd", CultureInfo.InvariantCulture); }
        }
    }
}
