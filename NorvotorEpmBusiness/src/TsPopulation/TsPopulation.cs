/*
 * Adds missing assignment lines to a timesheet from a stored-procedure population and works out
 * which existing lines to remove, acting through the timesheet web service as the timesheet's own
 * resource. PopulateTimeSheetOperation.Execute finds the resource that owns the timesheet, sets
 * the impersonation context for that resource's account, reads the timesheet and then reads the
 * population lines for the resource. Only when the first header's status is 0 are absent lines
 * added and sent back through PrepareTimesheetLine and a queued update. It then loads orphan
 * assignment ids and returns them, with the lines to delete, through out parameters. The smaller
 * operations each wrap one table adapter call.
 */
namespace Norvotor.Epm.Business.TsPopulation
{
    #region using...

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Norvotor.Epm.Common.Configuration;
    using Norvotor.Epm.Entities.TsPopulation;
    using Norvotor.Epm.BusinessEntities.TsPopulation;
    using Norvotor.Epm.Common.Utility;
    using Norvotor.Epm.Data.TsPopulation.TsPopulationTableAdapters;
    using Norvotor.Epm.Services.WebServiceQueueSystem;
    using Norvotor.Epm.Services.WebServiceTimeSheet;
    using Microsoft.Office.Project.Server.Library;
    using Norvotor.Epm.Common.Enumerables;
    using Norvotor.Epm.Common.BusinessEntities;
    using Norvotor.Epm.Common.Language;
    using Norvotor.Epm.Common.AssemblyResource;
    using Norvotor.Epm.Data;
    using Norvotor.Epm.Data.TsPopulation;
    using GetOrphansByResUidTableAdapter = Norvotor.Epm.Data.TsPopulation.TsPopulationTableAdapters.OrphansTableAdapter;

    #endregion

    /// <summary>
    /// Returns the population rows for a resource; the adapter is created for each call and
    /// disposed when the using block ends.
    /// </summary>
    internal class GetAllLinesOperation : Operation
    {
        public GetAllLinesOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        public PopulationDataTable Execute(Guid resUid)
        {
            using (var tableAdapter = new PopulationTableAdapter(InstanceUrl, EpmConfigPath))
            {
                return tableAdapter.GetAllLines(resUid);
            }
        }
    }
    /// <summary>
    /// Returns the orphan assignment rows for a resource, read through an alias of
    /// OrphansTableAdapter.
    /// </summary>
    public class GetOrphansForResourceOperation : Operation
    {
        public GetOrphansForResourceOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        public OrphansDataTable Execute(Guid resUid)
        {
            using (var tableAdapter = new GetOrphansByResUidTableAdapter(InstanceUrl, EpmConfigPath))
            {
                return tableAdapter.GetOrphansByResUid(resUid);
            }
        }
    }

    internal class GetResourceForTimeSheetOperation : Operation
    {
        public GetResourceForTimeSheetOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        public ResourceForTimeSheetRow Execute(Guid tsUid)
        {
            using (var tableAdapter = new ResourceForTimeSheetTableAdapter(InstanceUrl, EpmConfigPath))
            {
                var resourceForTimesheet = tableAdapter.GetResourceForTimeSheet(tsUid);
                // Takes the first row when the query returns any and null when it returns none.
                return resourceForTimesheet.Count > 0 ? resourceForTimesheet[0] : null;
            }
        }
    }

    internal class PopulateTimeSheetOperation : Operation
    {
        /// <summary>
        /// Timesheet web service agent used for impersonation, reading, preparing lines and queuing
        /// the update.
        /// </summary>
        private readonly WebServiceTimeSheetServiceAgent _timeSheetProxy;
        /// <summary>
        /// Queue web service agent used only to wait until the queued update job has finished.
        /// </summary>
        private readonly WebServiceQueueSystemServiceAgent _webServiceQueueSystemServiceAgent;

        public PopulateTimeSheetOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
            // Both agents are built against the PWA url read from a new Instance over the config
            // path, not against the instanceUrl argument.
            _webServiceQueueSystemServiceAgent =
                new WebServiceQueueSystemServiceAgent(new Instance(epmConfigPath).InstancePwaUrl, epmConfigPath);
            _timeSheetProxy = new WebServiceTimeSheetServiceAgent(new Instance(epmConfigPath).InstancePwaUrl, epmConfigPath);
        }

        /// <summary>
        /// Every path that completes returns false; the results reach the caller through
        /// linesToDelete and orphans.
        /// </summary>
        public bool Execute(Guid tsUid, Guid siteId, int lcId, out List<Guid> linesToDelete, out List<Guid> orphans)
        {
            EpmTracing.TraceMessage("PopulateTimeSheet: tsUid:{0} siteId:{1} lcId:{2}", tsUid, siteId, lcId);

            EpmTracing.TraceMessage("PopulateTimeSheet: Setting impersonation context");
            var resource = new GetResourceForTimeSheetOperation(InstanceUrl, EpmConfigPath).Execute(tsUid);
            // The context is set before any timesheet call, so reading and updating the timesheet
            // happen under the owning resource's account.
            SetImpersonationContext(resource, siteId, lcId);

            EpmTracing.TraceMessage("PopulateTimeSheet: Reading timesheet lines from psi");
            var timeSheet = _timeSheetProxy.ReadTimesheet(tsUid);


            EpmTracing.TraceMessage("PopulateTimeSheet: Reading population from Stored procedure");
            var allLinesToShow = new GetAllLinesOperation(InstanceUrl, EpmConfigPath).Execute(resource.RES_UID);
            EpmTracing.TraceDataTable(allLinesToShow);

            // Lines are added only when the first header's TS_STATUS_ENUM is 0; for any other
            // status the timesheet is left unchanged, but orphans and deletions are still
            // computed.
            if (timeSheet.Headers[0].TS_STATUS_ENUM == 0)
            {
                // The dataset is passed by ref because PrepareTimesheetLine also takes it by ref
                // and may hand back another instance.
                AddLinesToTimeSheet(tsUid, allLinesToShow, ref timeSheet);
            }

            orphans = GetOrphans(resource.RES_UID);
            // Computed after the additions; added lines come from the population, so they never
            // land in the delete list.
            linesToDelete = GetLinesToDelete(allLinesToShow, timeSheet, orphans);

            return false;
        }

        private void SetImpersonationContext(ResourceForTimeSheetRow resource, Guid siteId, int lcId)
        {
            // Uses the text after the last '|' in WRES_ACCOUNT, or the whole value when there is
            // no '|'; for example "a|b" gives "b", and an empty account gives an empty name.
            string accountName = resource.WRES_ACCOUNT.Split('|').DefaultIfEmpty(string.Empty).LastOrDefault();
            // Impersonation needs a Windows user with a non-empty account name; otherwise the
            // whole population stops with an exception.
            if (!resource.RES_IS_WINDOWS_USER || (string.IsNullOrEmpty(accountName)))
                throw new Exception("Can not set imporsonation context for resource:" + resource.RES_UID);
            // The locale id is sent as an invariant-culture string, so 1033 becomes "1033"
            // whatever the current culture.
            _timeSheetProxy.SetImpersonationContext(true, accountName, resource.RES_UID,
                                                    Guid.Empty,
                                                    siteId, lcId.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Returns the assignment ids on the timesheet that are in neither the population nor the
        /// orphans; Except also removes duplicates, so each id appears once. Example: timesheet
        /// lines A, B, C, population A and orphans B give [C].
        /// </summary>
        private List<Guid> GetLinesToDelete(IEnumerable<PopulationRow> allLinesToShow, TimesheetDataSet timeSheet, IEnumerable<Guid> orphans)
        {
            var notInUpdateList =
                allLinesToShow.Select(l => l.assn_uid)
                    .Concat(orphans)
                    .ToList();

            var linesToDelete = timeSheet.Lines
                .Cast<TimesheetDataSet.LinesRow>()
                .Select(l => l.ASSN_UID)
                .Except(notInUpdateList)
                .ToList();

            return linesToDelete;
        }

        /// <summary>
        /// Reduces the orphan rows for the resource to their assignment ids.
        /// </summary>
        private List<Guid> GetOrphans(Guid resUid)
        {
            var orphans = new GetOrphansForResourceOperation(InstanceUrl, EpmConfigPath).Execute(resUid);
            return orphans.Select(o => o.ASSN_UID).ToList();
        }

        /// <summary>
        /// A population row is added only when no timesheet line has its assn_uid; because each
        /// added row enters timeSheet.Lines right away, a repeated assn_uid in the population is
        /// added once. The server is updated only when at least one line was added.
        /// </summary>
        private void AddLinesToTimeSheet(Guid tsUid, IEnumerable<PopulationRow> allLinesToShow, ref TimesheetDataSet timeSheet)
        {
            bool addedLines = false;
            foreach (var lineToShow in allLinesToShow)
            {
                var assignmentToBeAdded =
                    !timeSheet.Lines
                        .Cast<TimesheetDataSet.LinesRow>()
                        .Any(l => l.ASSN_UID.Equals(lineToShow.assn_uid));

                if (assignmentToBeAdded)
                {
                    AddPopulationLine(tsUid, timeSheet, lineToShow);
                    addedLines = true;
                }
            }

            if (addedLines)
                UpdateTimesheet(tsUid, timeSheet);
        }

        /// <summary>
        /// Builds a new line with a fresh TS_LINE_UID, status NotApplicable and empty revision
        /// fields; the row's Added state is what UpdateTimesheet uses to find it.
        /// </summary>
        private static void AddPopulationLine(Guid tsUid, TimesheetDataSet timeSheet, PopulationRow line)
        {
            EpmTracing.TraceMessage("PopulateTimeSheet:AddPopulationLine");
            TimesheetDataSet.LinesRow linesRow = timeSheet.Lines.NewLinesRow();
            linesRow.ASSN_UID = line.assn_uid;
            linesRow.PROJ_UID = line.PROJ_UID;
            linesRow.TASK_UID = line.TASK_UID;
            linesRow.TS_LINE_CACHED_ASSIGN_NAME = line.Cached_assign_name;
            linesRow.TS_LINE_CACHED_PROJ_NAME = line.Cached_proj_Name;
            linesRow.TS_LINE_CACHED_PROJ_REVISION_COUNTER = string.Empty;
            linesRow.TS_LINE_CACHED_PROJ_REVISION_RANK = string.Empty;
            linesRow.TS_LINE_CLASS_UID = line.Line_Class_UID;
            linesRow.TS_LINE_STATUS = (byte)TimesheetEnum.LineStatus.NotApplicable;
            linesRow.TS_LINE_TASK_HIERARCHY = line.Line_Task_Hierarchy;
            linesRow.TS_LINE_UID = Guid.NewGuid();
            linesRow.TS_LINE_VALIDATION_TYPE = (byte)line.Line_Validation_Type;
            linesRow.TS_UID = tsUid;
            EpmTracing.TraceDataRow(linesRow);
            timeSheet.Lines.AddLinesRow(linesRow);
        }

        /// <summary>
        /// Sends the new lines through PrepareTimesheetLine, then queues the update under a new job
        /// id and blocks until that job completes. An exception in either step is traced and
        /// swallowed, so Execute goes on to compute orphans and deletions.
        /// </summary>
        private void UpdateTimesheet(Guid tsUid, TimesheetDataSet timeSheet)
        {
            EpmTracing.TraceMessage("PopulateTimeSheet:UpdateTimesheet");
            if (EpmTracing.DoTrace)
                EpmTracing.TraceDataRows(timeSheet.Lines.Cast<TimesheetDataSet.LinesRow>().Where(l => l.RowState == System.Data.DataRowState.Added));
            EpmTracing.TraceMessage("PopulateTimeSheet:Calling PrepareTimesheetLine");
            try
            {
                // Only rows in the Added state are new lines, which is why the ids are taken
                // before the update is queued.
                Guid[] newlines =
                    timeSheet.Lines.Cast<TimesheetDataSet.LinesRow>()
                        .Where(l => l.RowState == System.Data.DataRowState.Added)
                        .Select(l => l.TS_LINE_UID)
                        .ToArray();

                _timeSheetProxy.PrepareTimesheetLine(tsUid, ref timeSheet, newlines);
            }
            catch (Exception e)
            {
                StaticHelper.TraceException(e, "PopulateTimeSheet:PrepareTimesheetLine Exception");
            }
            var jobGuid = Guid.NewGuid();
            EpmTracing.TraceMessage("PopulateTimeSheet:Calling QueueUpdateTimesheet: jobUid:{0}", jobGuid);
            try
            {
                _timeSheetProxy.QueueUpdateTimesheet(jobGuid, tsUid, timeSheet);
                // Blocks until the queue reports the job with this id as completed.
                _webServiceQueueSystemServiceAgent.WaitForJobCompleted(jobGuid);
            }
            catch (Exception e)
            {
                StaticHelper.TraceException(e, "PopulateTimeSheet:QueueUpdateTimesheet Exception");
            }
            EpmTracing.TraceMessage("PopulateTimeSheet:Update job completed");
        }
    }
}
