/*
 * Public static entry point for timesheet and approval validation, label lookup, user settings,
 * actuals updates and submission status. Each call creates a fresh operation object from the
 * instance URL and config path and runs it once. The validation, update and status methods wrap
 * that call the same way: register a trace listener from the config path, trace any exception
 * under a tag and rethrow it, and flush tracing in finally whether the call succeeded or failed.
 * GetLabels and the two user-settings methods run without this wrapping.
 */
using System.Collections.Generic;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Business.TsValidationChecks;
using System;

namespace Norvotor.Epm.Business
{
    public class TsValidationChecksFacade
    {
        public static Results ValidateTimesheet(string instanceUrl,string epmConfigPath, int lcId, TimeSheet timeSheetData)
        {
            StaticHelper.AddTraceListener(epmConfigPath);
            try
            {
                return new ValidateTimesheetOperation(instanceUrl, epmConfigPath).Execute(timeSheetData, lcId);
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "ValidateTimesheet");
                // A bare throw rethrows the same exception with its original stack trace after it
                // has been traced.
                throw;
            }
            finally
            {
                EpmTracing.FlushTracing();
            }
        }

        /// <summary>
        /// Runs the same operation and overload as ValidateTimesheet on full timesheet data; only
        /// the trace tag differs.
        /// </summary>
        public static Results ValidateApprovals2(string instanceUrl, string epmConfigPath, int lcId, TimeSheet timeSheetData)
        {
            StaticHelper.AddTraceListener(epmConfigPath);
            try
            {
                return new ValidateTimesheetOperation(instanceUrl, epmConfigPath).Execute(timeSheetData,lcId);
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex,"ValidatApprovals1");
                throw;
            }
            finally
            {
                EpmTracing.FlushTracing();
            }
        }
        
        public static Results ValidateApprovals(string instanceUrl, string epmConfigPath, int lcId, IEnumerable<Guid> assignments)
        {
            StaticHelper.AddTraceListener(epmConfigPath);
            try
            {
                // This overload validates by assignment UIDs rather than by a timesheet object.
                return new ValidateTimesheetOperation(instanceUrl, epmConfigPath).Execute(assignments, lcId);
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex,"ValidatApprovals");
                throw;
            }
            finally
            {
                EpmTracing.FlushTracing();
            }
        }
        
        public static Labels GetLabels(string instanceUrl, string empConfigPath, int lcId, string module)
        {
            // Any other module returns an empty Labels without touching the database.
            if (module == "AcValidationChecks" || module == "TsValidationChecks")
            {
                return new GetLabelsOperation(instanceUrl, empConfigPath).Execute(lcId, module);
            }
            return new Labels();
        }

        public static UserSettings GetUserSettingsByUserName(string instanceUrl, string empConfigPath, string userName)
        {
            // If the user name does not match exactly one resource, Guid.Empty is passed on, and
            // the settings lookup then reads or creates a row for that UID.
            var resourceUid= new GetResourceUidByUserNameOperation(instanceUrl, empConfigPath).Execute(userName);
            return new GetUserSettingsByResourceUidOperation(instanceUrl,empConfigPath).Execute(resourceUid);
        }

        public static void UpdateUserSettings(string instanceUrl, string empConfigPath, UserSettings settings)
        {
            new UpdateUserSettingsOperation(instanceUrl, empConfigPath).Execute(settings);
        }

        public static void UpdateSubmittedTimesheetTable(string instanceUrl,string epmConfigPath, TimeSheet timesheet)
        {
            StaticHelper.AddTraceListener(epmConfigPath);
            try
            {
                new UpdateTimesheetsOperation(instanceUrl, epmConfigPath).UpdateSubmittedTimesheet(timesheet);
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "UpdateSubmittedTimesheetTable");
                throw;
            }
            finally
            {
                EpmTracing.FlushTracing();
            }
        }

        public static void UpdateApprovedAssignments(string instanceUrl,string epmConfigPath, IEnumerable<Guid> assignments)
        {
            StaticHelper.AddTraceListener(epmConfigPath);
            try
            {
                // The counts returned by the operation are discarded here.
                new UpdateTimesheetsOperation(instanceUrl, epmConfigPath).UpdateApprovedAssignments(assignments);
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "UpdateApproveAssignments");
                throw;
            }
            finally
            {
                EpmTracing.FlushTracing();
            }
        }

        /// <summary>
        /// Returns true or false from the queue table, or null when the queue holds no row for the
        /// timesheet.
        /// </summary>
        public static bool? IsTimesheetSubmitted(string instanceUrl,string epmConfigPath, Guid tsUid)
        {
            StaticHelper.AddTraceListener(epmConfigPath);
            try
            {
                bool? isSubmitted;
                var oGetTimesheetStatusFromQueueOperation=new GetTimesheetStatusFromQueueOperation(instanceUrl, epmConfigPath);
                oGetTimesheetStatusFromQueueOperation.Execute(tsUid, out isSubmitted);
                return isSubmitted;
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "IsTimesheetSubmitted");
                throw;
            }
            finally
            {
                EpmTracing.FlushTracing();
            }
        }


    }   
}
