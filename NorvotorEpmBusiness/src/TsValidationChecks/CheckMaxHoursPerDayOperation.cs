/*
 * Flags day slots in which the hours booked across all assignments exceed the resource's maximum
 * hours per day. Execute reads the limit from the first resource settings row and calls DoValidate
 * for each of the seven day slots. It passes the user's own validation type for existing business
 * users and Full for everyone else. DoValidate decides whether to report and how severe the
 * message is.
 */
using System;
using Norvotor.Epm.Business.Resources2;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.Business.General;
using Norvotor.Epm.Data.PWA;
using Norvotor.Epm.Entities.TsValidationChecks;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Utility;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    internal class CheckMaxHoursPerDayOperation : ValidationChecksOperation
    {
        public CheckMaxHoursPerDayOperation(String instanceUrl, String epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>
        /// Adds at most one message for the given day slot. Type None suppresses the check; any
        /// other type compares the day's total with the limit strictly, so booking exactly the
        /// maximum passes.
        /// </summary>
        void DoValidate(List<Message> messages, TimeSheet timeSheetData, Int32 lcId, SourceOfAssignments sourceOfAssignments, IEnumerable<RulesInfoRow> configuration, Decimal[] totalActualWorkDays, Decimal maxHoursPerDay, Int32 day, UserDetailsTimesheetValidationType userDetailsTimesheetValidationType)
        {
            switch (userDetailsTimesheetValidationType)
            {
                case UserDetailsTimesheetValidationType.None:
                    break;
                default:

                    if (totalActualWorkDays[day] > maxHoursPerDay)
                    {
                        // Severity stays 0 for any type not listed below.
                        Decimal bWinValue = 0;

                        switch (userDetailsTimesheetValidationType)
                        {
                            // Full takes the rule's configured value, while Blocking and Warning
                            // use the fixed values 3 and 2 regardless of configuration.
                            case UserDetailsTimesheetValidationType.Full:
                                bWinValue = GetBWinValue(configuration, "Check Day max Time");
                                break;
                            case UserDetailsTimesheetValidationType.Blocking:
                                bWinValue = 3;
                                break;
                            case UserDetailsTimesheetValidationType.Warning:
                                bWinValue = 2;
                                break;
                            default:
                                break;
                        }

                        // Day slots are offsets from the timesheet's start date, matching the
                        // positions used when totalActualWorkDays was filled.
                        EpmDayOfWeek week = new EpmDayOfWeek(timeSheetData.StartDateTime.AddDays(day));
                        // Excess hours shown to the user; for example, 10.5 booked against a
                        // maximum of 8 gives 2.5.
                        Decimal overtime = totalActualWorkDays[day] - maxHoursPerDay;
                        String message = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(ErrorMessageArea.Timesheet, PwaValidationMessage.MaxHoursPerDayExceeded, lcId, sourceOfAssignments, week, overtime);
                        Message newItem = new Message(bWinValue, message);
                        messages.Add(newItem);
                    }
                    break;
            }
        }

        internal List<Message> Execute(TimeSheet timeSheetData, Int32 lcId, SourceOfAssignments sourceOfAssignments, IEnumerable<RulesInfoRow> configuration, IEnumerable<ResourceSettingsRow> resourceSettings, Decimal[] totalActualWorkDays, UserDetails userDetails)
        {
            List<Message> result = new List<Message>();

            if (DoCheck(configuration, "Check Day max Time"))
            {
                // Only the first settings row is used; an empty sequence makes First throw
                // InvalidOperationException.
                Decimal maxHoursPerDay = resourceSettings.Select(c => c.MaxHoursPerDay).First();

                // All seven slots are checked, weekend days included.
                for (int day = 0; day < 7; day++)
                {
                    if (userDetails.Exists && userDetails.IsBussinesUser)
                    {
                        DoValidate(result, timeSheetData, lcId, sourceOfAssignments, configuration, totalActualWorkDays, maxHoursPerDay, day, userDetails.TimesheetValidationType);
                    }
                    else
                    {
                        DoValidate(result, timeSheetData, lcId, sourceOfAssignments, configuration, totalActualWorkDays, maxHoursPerDay, day, UserDetailsTimesheetValidationType.Full);

                    }
                }
            }

            return result;
        }
    }
}
