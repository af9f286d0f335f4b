/*
 * Static entry points for the resource import. Each wraps one operation in a tracing scope, and
 * the writing ones also run in a transaction of their own. The support data returned by
 * GetResourceSupportData is what the per-resource and deactivation calls take as input.
 */
using System.Transactions;
using Nirvana.Core.Common;
using Norvotor.Epm.Data;
using Norvotor.Epm.Data.ImportResources;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Nirvana.Core.Transactions;
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Data.ImportResources.NewData;
using Norvotor.Epm.Common.Configuration;

namespace Norvotor.Epm.Business.Resources2
{
    public static class ResourcesFacade
    {
        public static ImportResourcesSupportData GetResourceSupportData(Context.Context context)
        {
            using (Tracing.NewTraceInputs(context))
            {
                // Reading support data runs inside a session but without a transaction scope.
                using (SessionManager.CreateSession())
                {
                    return new GetResourceSupportDataOperation(context).Execute();
                }
            }
        }


        public static void ProcessResource(Context.Context context, InputIndividualResourceData individualResourceData, ImportResourcesSupportData resourcesData)
        {
            using (Tracing.NewTraceInputs(context, individualResourceData, resourcesData))
            {
                // RequiresNew gives each resource its own transaction, independent of any ambient
                // one, so one resource's rollback does not undo another's. The timeout comes from
                // the instance configuration.
                using (var trn = new TransactionScope(TransactionScopeOption.RequiresNew, new Instance(context.InstanceUrl, context.EpmConfigPath).InstanceTransactionTimeout))
                {
                    new ProcessResourceOperation(context).Execute(individualResourceData, resourcesData);
                    // Complete is reached only if the operation returns normally; on an exception
                    // the scope is disposed uncompleted and the transaction rolls back.
                    trn.Complete();
                }
            }
        }

        public static void DeactivateResourcesNotInInput(Context.Context context, NewDataSet.resourceDataTable inputResources, ImportResourcesSupportData resourcesSupportData)
        {
            using (Tracing.NewTraceInputs(context, inputResources, resourcesSupportData))
            {
                // Same transaction pattern as ProcessResource, applied to the whole deactivation
                // run.
                using (var trn = new TransactionScope(TransactionScopeOption.RequiresNew, new Instance(context.InstanceUrl, context.EpmConfigPath).InstanceTransactionTimeout))
                {
                    new DeactivateResourcesNotInInputOperation(context).Execute(inputResources, resourcesSupportData);
                    trn.Complete();
                }
            }
        }

        public static void ResolveAndLogCustomDevAndProjectSynchronisationFaults(Context.Context context, NewDataSet resourceFile)
        {
            using (Tracing.NewTraceInputs(context))
            {
                // Same transaction pattern, so the fault resolution commits or rolls back as one
                // unit.
                using (var trn = new TransactionScope(TransactionScopeOption.RequiresNew, new Instance(context.InstanceUrl, context.EpmConfigPath).InstanceTransactionTimeout))
                {
                    new ResolveAndLogCustomDevAndProjectSynchronisationFaultsOperation(context).Execute(resourceFile);
                    trn.Complete();
                }
            }
        }
    }
}
