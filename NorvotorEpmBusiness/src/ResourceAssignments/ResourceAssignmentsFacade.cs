/*
 * Public static entry points for resource assignments, each wrapping one operation in tracing of
 * its inputs. Validation and saving also run inside a session from SessionManager. Saving
 * additionally runs inside a transaction scope, so the save operation's table clear and batched
 * writes complete together only when no exception escapes.
 */
using System.Transactions;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Nirvana.Core.Common;
using Nirvana.Core.Transactions;
using Norvotor.Epm.Context;

namespace Norvotor.Epm.Business.ResourceAssignments
{
    public static class ResourceAssignmentsFacade
    {
        public static ResourceAssignmentsDataTable ValidateResourceAssignmentsConstraints(Context.Context context, ResourceAssignmentsDataTable dataTable)
        {
            using (Tracing.NewTraceInputs(context, dataTable))
            {
                using (SessionManager.CreateSession())
                {
                    return new ValidateResourceAssignmentsConstraintsOperation(context.InstanceUrl, context.EpmConfigPath).Execute(context, dataTable);
                }
            }
        }

        public static void UpdateProjectServer(Context.Context context, ResourceAssignmentsDataTable dataTable)
        {
            using (Tracing.NewTraceInputs(dataTable))
            {
                new UpdateProjectServerOperation(context).Execute(dataTable);
            }
        }

        /// <summary>
        /// Returns the same table passed in, with RESOURCEUID values resolved from personnel
        /// numbers.
        /// </summary>
        public static ResourceAssignmentsDataTable ProcessResourceAssignments(Context.Context context, ResourceAssignmentsDataTable inputDataTable)
        {
            using (Tracing.NewTraceInputs(inputDataTable))
            {
                ResourceAssignmentsDataTable dt = new ProcessResourceAssignmentsOperation(context).Execute(inputDataTable);
                return dt;
            }
        }

        public static void SaveResourceAssignments(Context.Context context, ResourceAssignmentsDataTable dataTable)
        {
            using (Tracing.NewTraceInputs(context, dataTable))
            {
                using (SessionManager.CreateSession())
                {
                    // Required joins an ambient transaction if one exists, otherwise it starts one
                    // with the timeout configured for the instance. If Execute throws, Complete is
                    // skipped and disposing the scope rolls the transaction back.
                    using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new Instance(context.InstanceUrl, context.EpmConfigPath).InstanceTransactionTimeout))
                    {
                        new SaveResourceAssignmentsOperation(context.InstanceUrl, context.EpmConfigPath).Execute(context, dataTable);
                        scope.Complete();
                    }
                }
            }
        }
    }
}
