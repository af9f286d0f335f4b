/*
 * Validates the minimum and maximum working hours of one timesheet, per week and per day. Execute
 * trims leading and trailing weekend days from the span covered by the assignments' actuals. It
 * sums hours per day slot and within that trimmed span, and loads the resource's user details and
 * availability for the span. It then hands the totals to the week-level and day-level check
 * operations and concatenates their messages. The week checks run whenever the rules are active;
 * the day checks run only for users who are not business users or whose validation type is Full.
 */
using System;
using Norvotor.Epm.Business.Resources2;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.Entities.TsValidationChecks;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    internal class CheckDayAndWeekTimesOperation : ValidationChecksOperation
    {
        public CheckDayAndWeekTimesOperation(String instanceUrl, String epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        /// <summary>
        /// Maps a database null to a CLR null so the ?? fallbacks below can supply defaults; any
        /// other value passes through unchanged.
        /// </summary>
        private static Object DbValue(Object value)
        {
            return value == DBNull.Value ? null : value;
        }

        /// <summary>
        /// Returns an empty list when DoCheck rejects all four rule names. Every assignment must
        /// carry at least seven actuals, since they are read by index 0 to 6. An empty assignment
        /// list, or an assignment with no actuals, makes the Min/Max calls below throw.
        /// </summary>
        internal List<Message> Execute(TimeSheet timeSheetData, Int32 lcId, SourceOfAssignments sourceOfAssignments, IEnumerable<RulesInfoRow> rulesInfo, IEnumerable<ResourceSettingsRow> resourceSettings)
        {
            List<Message> result = new List<Message>();

            if (DoCheck(rulesInfo, "Check Week min Time", "Check Day min Time", "Check Week max Time", "Check Day max Time"))
            {
                //find start and end of timesheet week; excl. first/last day if only weekend days
                DateTime startDateTime = timeSheetData.Assignments.Min(a => a.Actuals.Min(aw => aw.DateTime));
                DateTime endDateTime = timeSheetData.Assignments.Max(a => a.Actuals.Max(aw => aw.DateTime));

                // Moves startDateTime forward past each Saturday or Sunday at the beginning; the
                // loop variable advances separately, so both stay in step. Example: actuals from a
                // Saturday to the next Friday give a start on Monday.
                for (DateTime day = startDateTime; day <= endDateTime; day = day.AddDays(1))
                {
                    if (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday)
                    {
                        startDateTime = startDateTime.AddDays(1);
                    }
                    else
                    {
                        break;
                    }
                }
                // Mirrors the loop above from the end; the bound day >= startDateTime stops it
                // from crossing the already trimmed start.
                for (DateTime day = endDateTime; day >= startDateTime; day = day.AddDays(-1))
                {
                    if (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday)
                    {
                        endDateTime = endDateTime.AddDays(-1);
                    }
                    else
                    {
                        break;
                    }
                }

                // Counts inclusive days in the trimmed span; for Monday to Friday, (Friday + 1 day
                // - Monday).Days is 5. Any time-of-day difference is truncated by Days.
                Decimal totalWorkingDays = Convert.ToDecimal((endDateTime.AddDays(1) - startDateTime).Days);

                decimal totalActualWorkWeek = 0;
                decimal[] totalActualWorkDays = new decimal[7];

                foreach (Assignment assignment in timeSheetData.Assignments)
                {
                    for (int day = 0; day < 7; day++)
                    {
                        // Daily totals include all seven slots, weekends as well, while the week
                        // total below counts only actuals inside the trimmed span.
                        totalActualWorkDays[day] += assignment.Actuals[day].WorkInHours;

                        if (assignment.Actuals[day].DateTime >= startDateTime && assignment.Actuals[day].DateTime <= endDateTime)
                        {
                            totalActualWorkWeek += assignment.Actuals[day].WorkInHours;
                        }
                    }
                }
                UserDetails userDetails = new UserDetails();
                using (Norvotor.Epm.Data.PWA.PWATableAdapters.SP_PWA_Rules_GetUserDetailsTableAdapter daSP_PWA_Rules_GetUserDetails = new Norvotor.Epm.Data.PWA.PWATableAdapters.SP_PWA_Rules_GetUserDetailsTableAdapter(this.InstanceUrl, this.EpmConfigPath))
                {
                    // User details are looked up as of the trimmed start date, and only the first
                    // returned row is used.
                    using (Norvotor.Epm.Data.PWA.PWA.SP_PWA_Rules_GetUserDetailsDataTable dtSP_PWA_Rules_GetUserDetails = daSP_PWA_Rules_GetUserDetails.GetData(timeSheetData.ResourceId, startDateTime))
                    {
                        if (dtSP_PWA_Rules_GetUserDetails.Count > 0)
                        {
                            Norvotor.Epm.Data.PWA.PWA.SP_PWA_Rules_GetUserDetailsRow drSP_PWA_Rules_GetUserDetailsRow = dtSP_PWA_Rules_GetUserDetails[0];
                            // Fallbacks for null columns: not a business user, validation type
                            // converted from 1, working time 0. CapacityUsage has no fallback;
                            // Convert.ToDecimal turns null into 0.
                            userDetails.IsBussinesUser = Convert.ToBoolean(DbValue(drSP_PWA_Rules_GetUserDetailsRow[dtSP_PWA_Rules_GetUserDetails.IsBusinessUserColumn])??false);
                            userDetails.TimesheetValidationType = UserDetailsTimesheetValidationTypeUtils.ConvertFromInt(Convert.ToInt32(DbValue(drSP_PWA_Rules_GetUserDetailsRow[dtSP_PWA_Rules_GetUserDetails.TimesheetValidationTypeColumn]) ?? 1));
                            userDetails.WorkingTimePerWeek = Convert.ToInt32(DbValue(drSP_PWA_Rules_GetUserDetailsRow[dtSP_PWA_Rules_GetUserDetails.WorkingTimePerWeekColumn]) ?? 0);
                            userDetails.CapacityUsage = Convert.ToDecimal(DbValue(drSP_PWA_Rules_GetUserDetailsRow[dtSP_PWA_Rules_GetUserDetails.CapacityUsageColumn]));
                            // Exists is set only when a row was found; the day checks combine it
                            // with IsBussinesUser to decide whether the user's own validation type
                            // applies.
                            userDetails.Exists = true;
                        }
                    }
                }

                //Resource Awailability Info
                Norvotor.Epm.Business.Resources2.ResourceAwailabilityResult resourceAwailabilityResult = new Norvotor.Epm.Business.Resources2.ResourceAwailability(InstanceUrl, EpmConfigPath).Execute(timeSheetData.ResourceId, startDateTime, endDateTime);
                // The trimmed day count is attached to the availability result, which reaches the
                // week and day checks inside userDetails.
                resourceAwailabilityResult.TotalWorkingDays = totalWorkingDays;
                userDetails.ResourceAwailability = resourceAwailabilityResult;

                //Check week hours (min + max)
                Boolean ms = false;
                // Minimum, then maximum week check, both fed the week total from the trimmed span.
                result.AddRange(new CheckMinHoursPerWeekOperation(InstanceUrl, EpmConfigPath).Execute(lcId, sourceOfAssignments, rulesInfo, resourceSettings, totalActualWorkWeek, userDetails, out ms));
                result.AddRange(new CheckMaxHoursPerWeekOperation(InstanceUrl, EpmConfigPath).Execute(lcId, sourceOfAssignments, rulesInfo, resourceSettings, totalActualWorkWeek, userDetails));

                // Business users get the day checks only with validation type Full; every other
                // user always gets them.
                if (!userDetails.IsBussinesUser || userDetails.TimesheetValidationType == UserDetailsTimesheetValidationType.Full)
                {
                    // Check day hours (min + max)
                    result.AddRange(new CheckMinHoursPerDayOperation(InstanceUrl, EpmConfigPath).Execute(timeSheetData, lcId, sourceOfAssignments, rulesInfo, resourceSettings, totalActualWorkDays, userDetails));
                    result.AddRange(new CheckMaxHoursPerDayOperation(InstanceUrl, EpmConfigPath).Execute(timeSheetData, lcId, sourceOfAssignments, rulesInfo, resourceSettings, totalActualWorkDays, userDetails));
                }
            }

            return result;
        }
    }
}
