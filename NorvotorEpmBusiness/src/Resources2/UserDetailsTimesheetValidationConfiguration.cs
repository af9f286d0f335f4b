/*
 * Holds per-user timesheet validation details and turns a stored nullable integer into a
 * validation type. A new UserDetails starts neutral: not existing, not a business user, Full
 * validation, zero weekly working time and an empty availability result. ConvertFromInt falls back
 * to Full whenever it cannot map the value.
 */
using System;
using System.Linq;
using Norvotor.Epm.Business.Resources2;
using Norvotor.Epm.Business.TsValidationChecks;
using Norvotor.Epm.Common.Utility;

namespace Norvotor.Epm.Business.Resources2
{
    internal class UserDetails
    {
        /// <summary>
        /// CapacityUsage is not set here, so it keeps the decimal default of 0.
        /// </summary>
        public UserDetails()
        {
            Exists = false;
            IsBussinesUser = false;
            TimesheetValidationType = UserDetailsTimesheetValidationType.Full;
            WorkingTimePerWeek = 0;
            ResourceAwailability=new ResourceAwailabilityResult();
        }

        internal const int BWinValueWarning = 2;
        internal const int BWinValueError = 3;

        internal bool Exists { get; set; }
        public bool IsBussinesUser { get; set; }
        public UserDetailsTimesheetValidationType TimesheetValidationType { get; set; }
        public int WorkingTimePerWeek { get; set; }
        public decimal CapacityUsage { get; set; }
        public ResourceAwailabilityResult ResourceAwailability { get; set; }
    }

    internal static class UserDetailsTimesheetValidationTypeUtils
    {
        /// <summary>
        /// Only the range is checked, so any int from the smallest to the largest member value is
        /// cast, whether or not a member has that exact value. Null or out-of-range input yields
        /// Full.
        /// </summary>
        internal static UserDetailsTimesheetValidationType ConvertFromInt(int? value)
        {
            var result = UserDetailsTimesheetValidationType.Full;

            if (value.HasValue)
            {
                int minValue = Enum.GetValues(typeof (UserDetailsTimesheetValidationType)).Cast<int>().Min();
                int maxValue = Enum.GetValues(typeof (UserDetailsTimesheetValidationType)).Cast<int>().Max();

                if (minValue <= value.Value && value.Value <= maxValue)
                {
                    result = (UserDetailsTimesheetValidationType) value.Value;
                }
            }

            return result;
        }
    }
}
