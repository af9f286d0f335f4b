/*
 * Wraps resource-related business operations for callers and sets up the environment for each call
 * before running one operation object. Each method opens a tracing scope from NewTraceInputs
 * first, so tracing spans everything else the method does. Inside it, one of four setups applies:
 * a TransactionScope with Suppress for isolated reads, a SessionManager session, a Required
 * TransactionScope that commits on success, or no extra scope at all. Methods that take a Context
 * read the instance URL and configuration path from it, and the others take those two strings
 * directly.
 */
using static Nirvana.Core.Common.Tracing;
using Nirvana.Core.Transactions;
using System;
using System.Transactions;

using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using DAL = Norvotor.Epm.Data.MisNORVOTOR;
using DAL_ID2 = Norvotor.Epm.Data.ID2;
using Entities = Norvotor.Epm.Entities;

namespace Norvotor.Epm.Business.Resources
{
	/// <summary>
	/// Facade for resource operations
	/// </summary>
    public static class ResourcesFacade
    {
        /// <summary />
        public static Entities.MisNORVOTOR.REF_AvailabilitySchemasDataTable GetRefAvailabilitySchemasDataTable(string instanceUrl, string epmConfigUrl)
        {
            // Suppress runs the read outside any ambient transaction the caller may hold. Its
            // timeout comes from a new Instance built from the same two URLs, so every call of
            // this kind builds its own Instance.
            using (NewTraceInputs())
            using (new TransactionScope(TransactionScopeOption.Suppress, new Instance(instanceUrl, epmConfigUrl).InstanceTransactionTimeout))
            {
                return new GetRefAvailabilitySchemasDataTableOperation(instanceUrl, epmConfigUrl).Execute();
            }
        }

        /// <summary />
        public static Entities.MisNORVOTOR.REF_ResourceTypesDataTable GetRefResourceTypesDataTable(string instanceUrl, string epmConfigUrl)
        {
            using (NewTraceInputs())
            using (new TransactionScope(TransactionScopeOption.Suppress, new Instance(instanceUrl, epmConfigUrl).InstanceTransactionTimeout))
            {
                return new GetRefResourceTypesDataTableOperation(instanceUrl, epmConfigUrl).Execute();
            }
        }

        /// <summary />
        public static Entities.MisNORVOTOR.ResourcesDataTable GetResources(string instanceUrl, string epmConfigUrl)
        {
            // Here a SessionManager session is held open around the call instead of a suppressed
            // scope, while the operation itself is built only from the two URLs.
            using (NewTraceInputs())
            using (SessionManager.CreateSession())
            {
                return new GetResourcesOperation(instanceUrl, epmConfigUrl).Execute();
            }
        }

        /// <summary />
        public static Entities.MisNORVOTOR.RegistrationPeriodsDataTable ValidateRegistrationPeriods(Context.Context context, Entities.MisNORVOTOR.RegistrationPeriodsDataTable inputDataTable, Entities.MisNORVOTOR.ResourcesDataTable inputResourceDataTable)
        {
            // The session is passed into the operation and disposed when this method returns, so
            // the operation must finish with it inside Execute. The periods check reads
            // EpmRowState from each resource row, which ValidateResources sets, so call
            // ValidateResources on the resource table first.
            using (NewTraceInputs(context, inputDataTable, inputResourceDataTable))
            using (ISession session = SessionManager.CreateSession())
            {
                return new ValidateRegistrationPeriodsOperation(session)
                    .Execute(context, inputDataTable, inputResourceDataTable);
            }
        }

        /// <summary />
        public static Entities.MisNORVOTOR.ResourcesDataTable ValidateResources(Context.Context context, Entities.MisNORVOTOR.ResourcesDataTable inputDataTable)
        {
            // Marks each resource row Valid or Invalid in its EpmRowState column.
            // ValidateRegistrationPeriods depends on that column, so this must run before it.
            using (NewTraceInputs(context, inputDataTable))
            using (ISession session = SessionManager.CreateSession())
            {
                return new ValidateResourcesOperation(session)
                    .Execute(context, inputDataTable);
            }
        }

        /// <summary />
        public static Entities.MisNORVOTOR.ResourcesDataTable ProcessResource(Context.Context context, Entities.MisNORVOTOR.ResourcesDataTable existingDataTable, Entities.MisNORVOTOR.ResourcesDataTable inputDataTable, Entities.MisNORVOTOR.RegistrationPeriodsDataTable inputPeriodsDataTable)
        {
            // No session or transaction scope is opened at this level, so the operation runs in
            // whatever ambient transaction the caller has, if any.
            using (NewTraceInputs(context, existingDataTable, inputDataTable, inputPeriodsDataTable))
            {
                return new ProcessResourceOperation(context.InstanceUrl, context.EpmConfigPath)
                    .Execute(context, existingDataTable, inputDataTable, inputPeriodsDataTable);
            }
        }

        /// <summary />
        public static Entities.MisNORVOTOR.ResourcesDataTable UpdateProjectServer(Context.Context context, Entities.MisNORVOTOR.ResourcesDataTable dataTable, String ID2Domain)
        {
            using (NewTraceInputs(context, dataTable, ID2Domain))
            {
                context.Logger.Write(ELoggingLevel.Information, "Updating Project Server");
                return new UpdateProjectServerOperation(context).Execute(dataTable, ID2Domain);
            }
        }

        /// <summary />
        public static Entities.ID2.ID2DataSet LoadID2Data(string instanceUrl, string epmConfigUrl)
        {
            // Uses the same suppressed, non-transactional pattern as the reference-table getters,
            // here to load the whole ID2 data set.
            using (NewTraceInputs())
            using (new TransactionScope(TransactionScopeOption.Suppress, new Instance(instanceUrl, epmConfigUrl).InstanceTransactionTimeout))
            {
                return new LoadID2DataOperation(instanceUrl, epmConfigUrl).Execute();
            }
        }

        /// <summary />
        public static Entities.ID2.MAPID2ProfilesToEPMProfilesDataTable GetMAPID2ProfilesToEPMProfilesDataTable(string instanceUrl, string epmConfigUrl)
        {
            using (NewTraceInputs())
            using (SessionManager.CreateSession())
            {
                return new GetMAPID2ProfilesToEPMProfilesDataTableOperation(instanceUrl, epmConfigUrl).Execute();
            }
        }

        /// <summary />
        public static Entities.ID2.REF_EPMProfilesDataTable GetRefEPMProfiles(string instanceUrl, string epmConfigUrl)
        {
            using (NewTraceInputs())
            using (SessionManager.CreateSession())
            {
                return new GetRefEPMProfilesOperation(instanceUrl, epmConfigUrl).Execute();
            }
        }

        /// <summary />
        public static void SaveResources(Context.Context context, Entities.MisNORVOTOR.ResourcesDataTable dataTable)
        {
            // Required joins the caller's ambient transaction or starts a new one. Complete is
            // reached only when Execute returns normally; if it throws, disposing the scope
            // without Complete rolls the work back, or dooms the caller's transaction when one was
            // joined.
            using (NewTraceInputs(context, dataTable))
            using (TransactionScope transactionScope = new TransactionScope(
                TransactionScopeOption.Required, new Instance(context.InstanceUrl, context.EpmConfigPath).InstanceTransactionTimeout))
            {
                new SaveResourcesOperation(context.InstanceUrl, context.EpmConfigPath).Execute(context, dataTable);
                transactionScope.Complete();
            }
        }

        /// <summary />
        public static void SaveRegistrationPeriods(Context.Context context, Entities.MisNORVOTOR.RegistrationPeriodsDataTable dataTable)
        {
            // Follows the same commit rule as SaveResources: the periods are committed only when
            // Execute returns without an exception.
            using (NewTraceInputs(context, dataTable))
            using (TransactionScope transactionScope = new TransactionScope(
                TransactionScopeOption.Required, new Instance(context.InstanceUrl, context.EpmConfigPath).InstanceTransactionTimeout))
            {
                new SaveRegistrationPeriodsOperation(context.InstanceUrl, context.EpmConfigPath).Execute(context, dataTable);
                transactionScope.Complete();
            }
        }

        /// <summary />
        public static Entities.MisNORVOTOR.RegistrationPeriodsDataTable ProcessRegistrationPeriods(Context.Context context, Entities.MisNORVOTOR.RegistrationPeriodsDataTable dataTable)
        {
            using (NewTraceInputs(context, dataTable))
            {
                // This operation is built from the whole context rather than only its two URLs,
                // and it receives the context again in Execute.
                return new ProcessRegistrationPeriodsOperation(context)
                    .Execute(context, dataTable);
            }
        }

        /// <summary />
        public static Entities.MisNORVOTOR.ResourceTSActualsCountDataTable GetResourceTSActualsCount(Context.Context context)
        {
            // Unlike the other reads, this count opens neither a session nor a suppressed scope,
            // so it takes part in any ambient transaction.
            using (NewTraceInputs(context))
            {
                return new GetResourceTSActualsCountOperation(context.InstanceUrl, context.EpmConfigPath).Execute();
            }
        }
    }
}
