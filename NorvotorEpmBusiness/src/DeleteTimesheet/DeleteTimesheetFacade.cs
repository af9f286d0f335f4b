/*
 * Entry points for timesheet deletion support. Each method registers a trace listener for the
 * config path, runs its operation, traces any exception under the method's name and rethrows it,
 * and flushes tracing in a finally block. The flush therefore runs on success and on failure
 * alike.
 */
using System;
using Norvotor.Epm.Common;
using Norvotor.Epm.Common.Logging;
using Norvotor.Epm.Common.Utility;
using Nirvana.Core.Common;

namespace Norvotor.Epm.Business.DeleteTimesheet
{
    public class DeleteTimesheetFacade
    {
		public static void DeleteTimesheetFromCutomTables(string instanceUrl, string epmConfigPath, Guid timesheetUid)
		{
			StaticHelper.AddTraceListener(epmConfigPath);
			try
			{
				new DeleteTimesheetFromCutomTablesOperation(instanceUrl, epmConfigPath).Execute(timesheetUid);
			}
			catch (Exception ex)
			{
				StaticHelper.TraceException(ex, "DeleteTimesheetFacade.DeleteTimesheetFromCutomTables");
				// A bare throw keeps the original exception and stack trace for the caller after
				// it has been traced.
				throw;
			}
			finally
			{
				EpmTracing.FlushTracing();
			}
		}

		public static bool IsUserInDeleteTimesheetSecurityGroup(string instanceUrl, string epmConfigPath, String account)
		{
			StaticHelper.AddTraceListener(epmConfigPath);
			try
			{
				return new IsUserInDeleteTimesheetSecurityGroupOperation(instanceUrl, epmConfigPath).Execute(account);
			}
			catch (Exception ex)
			{
				StaticHelper.TraceException(ex, "DeleteTimesheetFacade.IsUserInDeleteTimesheetSecurityGroup");
				throw;
			}
			finally
			{
				EpmTracing.FlushTracing();
			}
		}
    }
}
