/*
 * Static entry points for the service-center export. PrepareData runs the preparation steps in a
 * fixed order: approved candidates, then the optional auto-distribution (fill the temp tables,
 * then create redistributions), then the processed-actuals vmax fill, then the to-export fill.
 * After the export, UpdateDatabaseAfterExport copies the exported data and updates statuses inside
 * one transaction scope. The other members expose the export builders, the support-data lookup and
 * single steps, and each one wraps its work in a disposable trace scope built from its inputs.
 */
using System;
using System.Collections.Generic;
using Nirvana.Core.Common;
using Nirvana.Core.Transactions;
using System.Transactions;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Context;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Business.Projects.Globals;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Data.ServiceCenter;
using Norvotor.Epm.Business.Utils;
namespace Norvotor.Epm.Business.ServiceCenter
{
    public static class ServiceCenterFacade
    {
        /// <summary>
        /// No transaction scope is opened here. An exception from any step stops the rest of the
        /// sequence, and work already done by earlier procedures is not undone by this method.
        /// </summary>
        public static void PrepareData(Context.Context context, Guid sessionUid, string currentInstance, bool autoDistributeEnabled)
        {
            using (Tracing.NewTraceInputs(context, sessionUid, currentInstance))
            {
                new FillSCApprovedTempCandidatesOperation(context).Execute(sessionUid, currentInstance);
                // Runs between the candidate fill and the vmax fill; when the flag is false it
                // does nothing.
                AutoDistribute(context, sessionUid, currentInstance, autoDistributeEnabled);
                new FillSCProcessedActualsTempVMaxOperation(context).Execute(sessionUid);
                new FillSCTempToExportOperation(context).Execute(sessionUid,currentInstance);
            }
        }

        /// <summary>
        /// Both calls run only when the flag is true: the temp tables are filled first, then the
        /// redistributions are created. Each call opens and disposes its own session, so the two
        /// steps are separate units.
        /// </summary>
        private static void AutoDistribute(Context.Context context, Guid sessionUid, string currentInstance, bool autoDistributeEnabled)
        {
            if (autoDistributeEnabled)
            {
                try
                {
                    FillAutoDistributeTempTables(context);
                    PerformAutoDistribute(context, sessionUid, currentInstance);
                }
                catch (Exception e)
                {
                    // The failure is logged twice, once with a fixed message and once with the
                    // exception details, then rethrown. PrepareData therefore stops before the
                    // vmax and to-export fills.
                    context.Logger.Write(Epm.Common.Enumerables.Logging.ELoggingLevel.Error,"An error occured during Autodistribute step!");
					ExceptionToDorbenorLogger.LogException(e, context);
                    throw e;
                }
            }
        }

        /// <summary>
        /// The caller must supply support data with a non-zero HoursInDay, usually from
        /// GetSupportData; otherwise the conversion throws as soon as there are rows.
        /// </summary>
        public static Norvotor.Epm.Data.ServiceCenter.root CreateExportFileAllData(Norvotor.Epm.Context.Context context, ExportServiceCenterSupportData supportData)
        {
            return new CreateExportFileAllDataOperation(context, supportData).Execute();
        }

        /// <summary>
        /// Same rule on HoursInDay as the all-data export; a duplicated type name throws while the
        /// dictionary is being built.
        /// </summary>
        public static Dictionary<string, Norvotor.Epm.Data.ServiceCenter.root> CreateExportFileDataByTypes(Norvotor.Epm.Context.Context context, ExportServiceCenterSupportData supportData)
        {
            return new CreateExportFileDataByTypesOperation(context, supportData).Execute();
        }

        /// <summary>
        /// Throws if the hours-per-day setting is missing, duplicated or null.
        /// </summary>
        public static ExportServiceCenterSupportData GetSupportData(Context.Context context)
        {
            return new GetSupportDataOperation(context).Execute();
        }
        
        /// <summary>
        /// The copy to processed actuals and the status update share one transaction scope.
        /// </summary>
        public static void UpdateDatabaseAfterExport(Norvotor.Epm.Context.Context context, Guid sessionuid, string currentInstance)
        {
            using (Tracing.NewTraceInputs(context, sessionuid, currentInstance))
            {
                Instance instance = new Instance(context.InstanceUrl, context.EpmConfigPath);
                // TransactionScopeOption.Required joins the caller's ambient transaction if there
                // is one and starts a new one otherwise, bounded by the instance's transaction
                // timeout.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, instance.InstanceTransactionTimeout))
                {
                    new CopyExportDataToProcessedActualsOperation(context).Execute(sessionuid,currentInstance);
                    new UpdateStatusInDbOperation(context).Execute(sessionuid, currentInstance);
                    // Complete is reached only if both operations return. If either throws, the
                    // scope is disposed without completing and the enlisted work rolls back, so
                    // the copy and the status change commit together or not at all.
                    scope.Complete();
                }
            }
        }
        /// <summary>
        /// Runs only the to-export fill, outside PrepareData, with its own trace scope and no
        /// transaction.
        /// </summary>
        public static void FillSCTempToExport(Norvotor.Epm.Context.Context context, Guid sessionUid, string currentInstance)
        {
            using (Nirvana.Core.Common.Tracing.NewTraceInputs(context, sessionUid, currentInstance))
            {
                new FillSCTempToExportOperation(context).Execute(sessionUid, currentInstance);
            }
        }
        public static void FillSCProcessedActualsTempVMax(Norvotor.Epm.Context.Context context, Guid sessionUid)
        {
            using (Nirvana.Core.Common.Tracing.NewTraceInputs(context, sessionUid))
            {
                new FillSCProcessedActualsTempVMaxOperation(context).Execute(sessionUid);
            }
        }
        /// <summary>
        /// Public so that a caller can run redistribution alone; it needs the temp tables filled by
        /// FillAutoDistributeTempTables.
        /// </summary>
        public static void PerformAutoDistribute(Norvotor.Epm.Context.Context context, Guid sessionUid, string instance)
        {
            using (Nirvana.Core.Common.Tracing.NewTraceInputs(context, sessionUid,instance))
            {
                // The session is created for this call alone and disposed afterwards, whether or
                // not the operation throws.
                using (ISession session = Nirvana.Core.Transactions.SessionManager.CreateSession())
                {
                    new PerformAutoDistributeOperation(session).Execute(context, sessionUid, instance);
                }
            }
        }
        public static void FillAutoDistributeTempTables(Norvotor.Epm.Context.Context context)
        {
            using (Nirvana.Core.Common.Tracing.NewTraceInputs(context))
            {
                // A separate session from PerformAutoDistribute; each call creates and disposes
                // its own.
                using (ISession session = Nirvana.Core.Transactions.SessionManager.CreateSession())
                {
                    new FillAutoDistributeTempTablesOperation(session).Execute(context);
                }
            }
        }

    }
}
