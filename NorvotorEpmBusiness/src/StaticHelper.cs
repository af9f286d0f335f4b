/*
 * Tracing helpers built on EpmTracing. They write timesheet data, approval results and exception
 * chains to the trace as multi-line messages, and these trace methods do nothing when tracing is
 * off. AddTraceListener also switches the username lookup used by tracing to one that reads the
 * current web request's user, falling back to the local lookup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Services.Protocols;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables.Batch;
using Norvotor.Epm.Common.Utility;

namespace Norvotor.Epm.Business
{
    public class StaticHelper : EpmTracing
    {
        /// <summary>
        /// Looks a setting up by the enum member's name; a missing key returns null, just as a key
        /// stored with a null value does.
        /// </summary>
        public static object FindSetting(Dictionary<string, object> settings, EConfigurationParameter eConfigurationParameter)
        {
            object securityName;
            if (settings.TryGetValue(eConfigurationParameter.ToString(), out securityName)) return securityName;
            return null;
        }

        public static void AddTraceListener(string epmConfigPath)
        {
            EpmTracing.AddTraceListener(epmConfigPath);
            // Set after the listener is added, replacing the username provider with the HTTP-aware
            // one below.
            EpmTracing.GetCurrentUsername = GetCurrentUsernameHttp;
        }

        internal static void TraceTimeSheet(TimeSheet timeSheetData)
        {
            if (DoTrace)
            {
                // The whole timesheet is built into one string so it is traced as a single
                // message, then flushed.
                StringBuilder trace = new StringBuilder();

                trace.AppendLine("TimeSheet");
                trace.AppendLine(string.Format("  StartTime:{0}", timeSheetData.StartTime));
                trace.AppendLine(string.Format("  TimesheetId:{0}", timeSheetData.TimeSheetId));
                trace.AppendLine(string.Format("  ResourceId:{0}", timeSheetData.ResourceId));

                foreach (Assignment a in timeSheetData.Assignments)
                {
                    trace.AppendLine(string.Format("    Assignment:{0}:", a.AssignmentId));
                    foreach (ActualWork ac in a.Actuals)
                    {
                        trace.AppendLine(string.Format("      {0}:{1}", ac.Date, ac.WorkInHours));
                    }
                }

                TraceMessage(trace.ToString());
                FlushTracing();
            }
        }

        internal static void TraceResults(Results results)
        {
            if (DoTrace)
            {
                StringBuilder trace = new StringBuilder();

                trace.AppendLine("Results");
                trace.AppendLine(string.Format("  NumberOfApprovedAssignments:{0}", results.NumberOfApprovedAssignments));
                trace.AppendLine(string.Format("  NumberOfRejectedAssignments:{0}", results.NumberOfRejectedAssignments));
                trace.AppendLine(string.Format("  Messages.Count:{0}", results.Messages.Count));

                trace.AppendLine(string.Format("  Messages:"));
                foreach (Message m in results.Messages)
                {
                    // A message without an assignment prints NULL in the first field.
                    trace.AppendLine(string.Format("    Message:{0}|{1}|{2}",
                        m.AssignmentId.HasValue ? m.AssignmentId.Value.ToString() : "NULL",
                        m.BWinValue,
                        m.Text));
                }

                TraceMessage(trace.ToString());
                FlushTracing();
            }
        }

        public static void TraceException(Exception ex, string message, params object[] args)
        {
            if (DoTrace)
            {
                TraceMessage(message, args);
                TraceMessage("    Exception:{0}\n{1}", ex.Message, ex.StackTrace);

                // For SOAP faults the detail element is traced both with and without its outer
                // tag.
                SoapException sex = ex as SoapException;
                if (sex != null)
                {
                    if ((sex.Detail != null) && (sex.Detail.OuterXml != null)) TraceMessage("    SoapException:{0}", sex.Detail.OuterXml);
                    if ((sex.Detail != null) && (sex.Detail.InnerXml != null)) TraceMessage("    SoapException:{0}", sex.Detail.InnerXml);
                }

                // Recurses down the inner-exception chain, appending ".InnerException" to the
                // message at each level, e.g. "Save", then "Save.InnerException", then
                // "Save.InnerException.InnerException"; each level flushes on its own.
                if (ex.InnerException != null) TraceException(ex.InnerException, message + ".InnerException", args);
                FlushTracing();
            }
        }

        private static string GetCurrentUsernameHttp()
        {
            // Outside a web request, or when the request has no user, the local username lookup is
            // used instead.
            if ((HttpContext.Current != null) && (HttpContext.Current.User != null))
                return HttpContext.Current.User.Identity.Name;

            return GetCurrentUsernameLocal();
        }
    }
}
