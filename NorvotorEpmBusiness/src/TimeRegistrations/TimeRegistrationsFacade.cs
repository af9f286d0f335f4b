/*
 * Static entry points for the time registration export, feedback import and automatic
 * distribution, each wrapping an operation in a Tracing scope. PrepareExportData runs the export
 * pipeline in a fixed order: collect approved registrations and reorganise them, collect processed
 * actuals, compute the delta, update versions in the temp data, transfer temp data to processed
 * actuals, run automatic distribution, then build the export root. Most steps share the session
 * PrepareExportData opens, but the public methods that open their own session do so even when
 * PrepareExportData calls them. The remaining public methods are standalone calls that each create
 * and dispose a session around one operation.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.TimeRegistrations;
using Nirvana.Core.Common;
using System;
using Nirvana.Core.Transactions;

namespace Norvotor.Epm.Business.TimeRegistrations
{
    public static class TimeRegistrationsFacade
    {

        /// <summary>
        /// autoDistPovDataDays and autoDistributeEnabled only affect the automatic distribution
        /// step; the returned root comes from CreateExportFileData on the same session.
        /// </summary>
        public static root PrepareExportData(Context.Context context, Guid sessionUid, decimal autoDistPovDataDays, bool autoDistributeEnabled)
        {
            using (Tracing.NewTraceInputs(context, sessionUid))
            {
                using (var session = SessionManager.CreateSession())
                {
                    CollectVallidApprovedTimeRegistrationsForExport(session, sessionUid, context);
                    CollectValidProcessedActualsForExport(session, context);
                    CollectDelta(session, sessionUid, context);

                    // Opens its own session rather than using the one created above.
                    UpdateNversionsInTempAfterAutomaticDistribution(context);
                    // Runs after the delta and version steps and before automatic distribution.
                    TransferExportDataToProcessedActuals(session, context);

                    // Runs after the transfer and before the export data is built.
                    PerformAutodistribute(session, context, sessionUid, autoDistPovDataDays, autoDistributeEnabled);

                    return CreateExportFileData(context, session, sessionUid);
                }
            }
        }

        /// <summary>
        /// The autodistribute field is always set, in its own session; the distribution over team
        /// leaders runs only when autoDistributeEnabled is true.
        /// </summary>
        private static void PerformAutodistribute(ISession session, Context.Context context, Guid sessionUid, decimal autoDistPovDataDays, bool autoDistributeEnabled)
        {
            SetAutoDistributeFieldInProcessedActuals(context);
            
            if (autoDistributeEnabled)
            {
                new ProcessAutomaticActualDistributionOperation(session).Execute(context, sessionUid, autoDistPovDataDays);
            }
        }

        /// <summary>
        /// Candidates are filled first, then PerformReOrgOnCandidates runs on the same session.
        /// </summary>
        public static void CollectVallidApprovedTimeRegistrationsForExport(ISession session, Guid sessionUid, Context.Context context)
        {
            using (Tracing.NewTraceInputs(sessionUid, context))
            {
                new FillApprovedTsTempCandidatesOperation(session).Execute(sessionUid, context);
                PerformReOrgOnCandidates(session, context);
            }
        }

        public static void PerformReOrgOnCandidates(ISession session, Context.Context context)
        {
            using (Tracing.NewTraceInputs(context))
            {
                new PerformReOrgOnCandidatesOperation(session).Execute(context);
            }
        }

        public static void CollectValidProcessedActualsForExport(ISession session, Context.Context context)
        {
            using (Tracing.NewTraceInputs(context))
            {
                new FillProcessedActualsTempVmaxOperation(session).Execute(context);
            }
        }

        public static void CollectDelta(ISession session, Guid sessionUid, Context.Context context)
        {
            using (Tracing.NewTraceInputs(sessionUid, context))
            {
                new FillProcessedActualsTempToExportOperation(session).Execute(sessionUid, context);
            }
        }

        public static void TransferExportDataToProcessedActuals(ISession session, Context.Context context)
        {
            using (Tracing.NewTraceInputs(context))
            {
                new TransferTempToExportToProcessedActualsOpertion(session).Execute(context);
            }
        }

        /// <summary>
        /// Returns the root that the export operation builds for sessionUid.
        /// </summary>
        public static root CreateExportFileData(Context.Context context, ISession session, Guid sessionUid)
        {
            using (Tracing.NewTraceInputs(sessionUid, context))
            {
                return new CreateExportTimeRegistrationXmlDataOperation(session).Execute(sessionUid, context);
            }
        }

        /// <summary>
        /// Opens and disposes its own session around the status change for sessionUid.
        /// </summary>
        public static void ChangeStatusInProcessedActuals(Context.Context context, Guid sessionUid)
        {
            using (Tracing.NewTraceInputs(context, sessionUid))
            {
                using (var session = SessionManager.CreateSession())
                {
                    new ChangeStatusInProcessedActualsOperation(session).Execute(context, sessionUid);
                }
            }
        }

        public static void CleanupDataInDb(Context.Context context, Guid SessionUid)
        {
            using (Tracing.NewTraceInputs(context, SessionUid))
            {
                using (var session = SessionManager.CreateSession())
                {
                    new CleanupProcessedActualsOperation(session).Execute(context, SessionUid);
                }
            }
        }

        /// <summary>
        /// file is the parsed feedback root and is passed to the operation unchanged.
        /// </summary>
        public static void FillMisNorvotorFeedback(Context.Context context, Data.TimeRegistrations.ImportMiskbcFeedback.root file)
        {
            using (Tracing.NewTraceInputs(context, file))
            {
                using (var session = SessionManager.CreateSession())
                {
                    new FillMisNorvotorFeedbackOperation(session).Execute(context, file);
                }
            }
        }

        public static void UpdateStatusImportFeedback(Context.Context context, Guid sessionUid)
        {
            using (Tracing.NewTraceInputs(context, sessionUid))
            {
                using (var session = SessionManager.CreateSession())
                {
                    new UpdateStatusImportFeedbackOperation(session).Execute(context, sessionUid);
                }
            }

        }

        /// <summary>
        /// Handles a single team leader row, with a new session for each call.
        /// </summary>
        public static void ProcessSingleAutomaticActualDistribution(ExportTimeRegistrationData.AutomaticDictributionTeamLeaderRow teamLeader, Context.Context context, Guid sessionUid)
        {
            using (Tracing.NewTraceInputs(teamLeader, context, sessionUid))
            {
                using (var session = SessionManager.CreateSession())
                {
                    new ProcessSingleAutomaticActualDistributionOperation(session).Execute(teamLeader, context, sessionUid);
                }
            }
        }

        /// <summary>
        /// Overloads differ in the reference date: this one passes none, the other passes today
        /// explicitly.
        /// </summary>
        public static DateTime CalculateAutoDistPovDate(Context.Context context, decimal autoDistPovDateDays)
        {
            using (Tracing.NewTraceInputs(context, autoDistPovDateDays))
            {
                using (var session = SessionManager.CreateSession())
                {
                    return new CalculateAutoDistPovDateOperation(session).Execute(context, autoDistPovDateDays);
                }
            }
        }

        public static DateTime CalculateAutoDistPovDate(Context.Context context, DateTime today, decimal autoDistPovDateDays)
        {
            using (Tracing.NewTraceInputs(today, context, autoDistPovDateDays))
            {

                using (var session = SessionManager.CreateSession())
                {
                    return new CalculateAutoDistPovDateOperation(session).Execute(context, today, autoDistPovDateDays);
                }
            }
        }

        /// <summary>
        /// Same operation PerformAutodistribute calls, but in its own session and without setting
        /// the autodistribute field first.
        /// </summary>
        public static void ProcessAutomaticActualDistribution(Context.Context context, Guid sessionUid, decimal autoDistributePovDateDays)
        {
            using (Tracing.NewTraceInputs(sessionUid, autoDistributePovDateDays))
            {
                using (var session = SessionManager.CreateSession())
                {
                    new ProcessAutomaticActualDistributionOperation(session).Execute(context, sessionUid, autoDistributePovDateDays);
                }
            }
        }

        /// <summary>
        /// Also called by PerformAutodistribute, which does not pass its own session here.
        /// </summary>
        public static void SetAutoDistributeFieldInProcessedActuals(Context.Context context)
        {
            using (Tracing.NewTraceInputs(context))
            {
                using (var session = SessionManager.CreateSession())
                {
                    new SetAutoDistributeOperation(session).Execute(context);
                }
            }
        }

        public static void UpdateNversionsInTempAfterAutomaticDistribution(Context.Context context)
        {
            using (Tracing.NewTraceInputs(context))
            {
                using (var session = SessionManager.CreateSession())
                {
                    new UpdateNversionsInTempAfterAutomaticDistributionOperation(session).Execute(context);
                }
            }
        }
    }
}
