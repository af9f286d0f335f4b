/*
 * Public entry points for the mass update of personnel numbers. Each method opens trace inputs and
 * a session, runs one operation object inside both, and disposes them in reverse order, including
 * when the operation throws.
 */
using System;
using Norvotor.Epm.Business.Project;
using Norvotor.Epm.Context;
using Nirvana.Core.Common;
using Nirvana.Core.Transactions;

namespace Norvotor.Epm.Business.UpdateMassHrIds
{
    public static class UpdateMassHrIdsFacade
    {
        /// <summary>
        /// Returns the number of project plans that failed, as counted by the operation.
        /// </summary>
        public static decimal UpdateProjectPlans(Norvotor.Epm.Context.Context context, bool performDetailedLogging, bool waitUntilPsiComplete)
        {
            using (Tracing.NewTraceInputs())
            using (var session = SessionManager.CreateSession())
            {
                return new UpdateProjectPlansOperation(context).Execute(performDetailedLogging, waitUntilPsiComplete);
            }
        }

        /// <summary>
        /// Updates the name and personnel number of one resource, using the caller's custom field
        /// helper.
        /// </summary>
        public static void UpdateSingleResourceAccountInProject(string instanceUrl, string epmConfigPath, 
            ProjectCustomFieldHelper projectCustomFieldHelper, Guid resourceUid, string newPersonnelNumber, string newResourceName)
        {
            using (Tracing.NewTraceInputs(instanceUrl, epmConfigPath, projectCustomFieldHelper, resourceUid, newPersonnelNumber, newResourceName))
            using (var session = SessionManager.CreateSession())
            {
                new UpdateSingleResourceAccountInProjectOperation(instanceUrl, epmConfigPath, projectCustomFieldHelper)
                    .Execute(resourceUid, newPersonnelNumber, newResourceName);
            }
        }

        /// <summary>
        /// Returns the number of resource accounts that failed to update; ignored resources are not
        /// counted.
        /// </summary>
        public static decimal UpdateResourceAccounts(Norvotor.Epm.Context.Context context, bool performDetailedLogging)
        {
            using (Tracing.NewTraceInputs())
            using (var session = SessionManager.CreateSession())
            {
                return new UpdateResourceAccountsOperation(context).Execute(performDetailedLogging);
            }
        }
    }
}
