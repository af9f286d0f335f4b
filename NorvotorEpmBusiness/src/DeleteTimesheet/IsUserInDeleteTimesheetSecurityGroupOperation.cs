/*
 * Answers whether an account belongs to the delete-timesheet security group by querying a table
 * adapter for that account. Both the account and the boolean result are traced.
 */
using System;
using System.Security.Principal;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Data.DeleteTimesheet.DeleteTimesheetTableAdapters;

namespace Norvotor.Epm.Business.DeleteTimesheet
{
    internal class IsUserInDeleteTimesheetSecurityGroupOperation : Operation
    {
		public IsUserInDeleteTimesheetSecurityGroupOperation (string instanceUrl, string epmConfigPath) :
        base(instanceUrl, epmConfigPath)
        {
        }

		public bool Execute(String account)
        {
            EpmTracing.TraceMessage("IsUserInDeleteTimesheetSecurityGroupOperation:account:{0}", account);
            using (UserInGroupDeleteTimesheetTableAdapter adapter = new UserInGroupDeleteTimesheetTableAdapter(InstanceUrl, EpmConfigPath))
            {
                Norvotor.Epm.Data.DeleteTimesheet.DeleteTimesheet.UserInGroupDeleteTimesheetDataTable userInGroupDataTable = adapter.GetUserInformationByAccount(account);
                // Membership is the presence of at least one returned row: zero rows yields false,
                // and one or several rows, duplicates included, yield true.
                var userInGroup = userInGroupDataTable.Count > 0;
                EpmTracing.TraceMessage("IsUserInDeleteTimesheetSecurityGroupOperation:userInGroup:{0}", userInGroup);
                return userInGroup;
            }
        }
    }
}
