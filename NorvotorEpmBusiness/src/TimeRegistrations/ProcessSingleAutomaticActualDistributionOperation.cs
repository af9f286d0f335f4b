/*
 * Distributes one team leader's weekly hours over the budget codes the team booked that week, each
 * code getting a share in proportion to the team's hours on it, and stores the shares as
 * processed-actual rows flagged "R". Execute loads the team's summed hours per budget code and the
 * leader's existing budget codes, then, when the team total is nonzero, runs three helpers in
 * order: a line per team budget code, zero-hour lines for earlier "R" codes that got no line, and
 * removal of all "R" lines when no earlier "R" booking differs in hours from its new line. The
 * helpers share _processedActualTable and _sessionUid, which Execute sets first; afterwards the
 * table is saved and SetAutoDistributeToD is called for the leader row. With a zero team total
 * only a warning is logged and nothing is saved.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.TimeRegistrations;
using Norvotor.Epm.Data.TimeRegistrations.ExportTimeRegistrationDataTableAdapters;
using Norvotor.Epm.Common.Enumerables.Logging;
using Nirvana.Core.Business;
using Nirvana.Core.Transactions;
using System;
using System.Linq;

namespace Norvotor.Epm.Business.TimeRegistrations
{
    using Operation = Nirvana.Core.Business.Operation;
    public class ProcessSingleAutomaticActualDistributionOperation : Operation
    {
        /// <summary>
        /// Session id stamped on each row CreateProcessedActualLine builds; Execute sets it before
        /// any row is made.
        /// </summary>
        private Guid _sessionUid;
        /// <summary>
        /// Rows built during one Execute call, read by all three helpers and saved at the end of
        /// the call.
        /// </summary>
        private ExportTimeRegistrationData.PWA_ProcessedActualsDataTable _processedActualTable;

        public ProcessSingleAutomaticActualDistributionOperation(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// teamLeader supplies the week (monday to sunday), OBS name, personnel number and the
        /// hours to distribute.
        /// </summary>
        public void Execute(ExportTimeRegistrationData.AutomaticDictributionTeamLeaderRow teamLeader, Context.Context context, Guid sessionUid)
        {

            // Team hours summed per budget code for the leader's OBS and week; these sums are the
            // distribution key.
            var teamBudgetCodeData = new TeamBudgetCodesTableAdapter(context.InstanceUrl, context.EpmConfigPath).GetTeamBudgetCodeData(teamLeader.obsname, teamLeader.monday, teamLeader.sunday, teamLeader.personnelnumber);
            // Budget codes the leader already has in this week, with version and autodistribute
            // flag; used for the next version numbers and for change detection.
            var teamLeadExistingBudgetCodes = new TeamLeadExistingBudgetCodesTableAdapter(context.InstanceUrl, context.EpmConfigPath).GetTeamLeadExistingBudgetCodes(teamLeader.personnelnumber, teamLeader.obsname, teamLeader.monday, teamLeader.sunday);

            _sessionUid = sessionUid;
            // A fresh table per call keeps rows from an earlier call on the same instance out of
            // this save.
            _processedActualTable = new ExportTimeRegistrationData.PWA_ProcessedActualsDataTable();

            //get total hours over budget codes for team
            decimal totalBookedByTeamMembers = teamBudgetCodeData.Sum(x => x.summedhours);

            // The nonzero check on the team total below also keeps the per-code division in
            // CreateRLinesForEachBudgetCode from dividing by zero.
            decimal alreadyBooked = 0;
            //2012/01/05: changed employee hours to zero, because if there are no team hours booked, the employee hours wil not get distributed
            if (totalBookedByTeamMembers != 0)
            {

                //Do the actual work 
                alreadyBooked = CreateRLinesForEachBudgetCode(teamLeader, teamBudgetCodeData, teamLeadExistingBudgetCodes, totalBookedByTeamMembers, alreadyBooked);

                // Runs after the proportional lines so it adds zero lines only for earlier codes
                // those lines did not cover.
                Create0BookingsForRLinesFromThePast(teamLeader, teamLeadExistingBudgetCodes);

                // Must run last, once the zero lines exist, because it compares every earlier "R"
                // booking with the new lines and may remove all of them.
                DeleteRLinesIfThereAreNoChanges(teamLeadExistingBudgetCodes);

                using (var teamLeaderDictributeAdapter = new PWA_ProcessedActualsTableAdapter(context.InstanceUrl, context.EpmConfigPath))
                {
                    // Rows removed by DeleteRLinesIfThereAreNoChanges are no longer in the table,
                    // so Update does not insert them.
                    teamLeaderDictributeAdapter.Update(_processedActualTable);
                    // Called even when all "R" lines were removed, keyed by the leader row's
                    // personnel number, OBS, budget code, version and period.
                    teamLeaderDictributeAdapter.SetAutoDistributeToD(teamLeader.personnelnumber, teamLeader.obsname, teamLeader.BudgetCodeName, teamLeader.version, teamLeader.PeriodName);
                }
            }
            else
            {
                context.Logger.Write(ELoggingLevel.Warning, "No team bookings could be found for distributed line: {0} - {1} - {2} - {3}", new object[]{
                    teamLeader.personnelnumber, teamLeader.obsname, teamLeader.BudgetCodeName, teamLeader.monday.ToShortDateString() });
            }
        }

        /// <summary>
        /// Gives each earlier "R" budget code without a new line a zero-hour line at its existing
        /// version plus one.
        /// </summary>
        private void Create0BookingsForRLinesFromThePast(ExportTimeRegistrationData.AutomaticDictributionTeamLeaderRow teamLeader, ExportTimeRegistrationData.TeamLeadExistingBudgetCodesDataTable teamLeadExistingBudgetCodes)
        {

            var budgetCodesWithAutodistributeR = teamLeadExistingBudgetCodes.Where(x => x.autodistribute == "R").ToList();

            foreach (var existingDistributedBudgetCodeForTeamLeader in budgetCodesWithAutodistributeR)
            {
                // SingleOrDefault throws if the table already holds more than one row for this
                // code.
                var teamLeaderLineWithHours = _processedActualTable.Where(x => x.BudgetCodeName == existingDistributedBudgetCodeForTeamLeader.budgetcodeName).SingleOrDefault();
                if (teamLeaderLineWithHours == null)
                {
                    CreateProcessedActualLine(teamLeader, existingDistributedBudgetCodeForTeamLeader.budgetcodeName, 0, existingDistributedBudgetCodeForTeamLeader.version + 1);
                }
            }
        }

        /// <summary>
        /// For each team budget code, books the leader's hours times the code's share of team
        /// hours, truncated to two decimals, then adds the remainder to the largest line so the
        /// lines sum to teamLeader.hours. Example: team hours A 1 and B 2 (total 3), leader 8: A
        /// gets trunc(266.66)/100 = 2.66, B gets 5.33, the sum is 7.99, and B is raised to 5.34.
        /// The returned value is the truncated sum before that correction (7.99 here).
        /// </summary>
        private decimal CreateRLinesForEachBudgetCode(ExportTimeRegistrationData.AutomaticDictributionTeamLeaderRow teamLeader, ExportTimeRegistrationData.TeamBudgetCodesDataTable bookedTeamData, ExportTimeRegistrationData.TeamLeadExistingBudgetCodesDataTable teamLeadExistingBudgetCodes, decimal totalBookedByTeamMembers, decimal alreadyBooked)
        {
            decimal percentageOfTotalTeamHours;
            decimal proportionalCalculatedTimeRegistrationWithBonus;

            foreach (var budgetCode in bookedTeamData)
            {
                percentageOfTotalTeamHours = budgetCode.summedhours / totalBookedByTeamMembers;
                //cut off after 2 decimals, no rounding
                proportionalCalculatedTimeRegistrationWithBonus = Math.Truncate(teamLeader.hours * percentageOfTotalTeamHours * 100) / 100;

                // Running sum of the truncated shares, compared with the leader's hours after the
                // loop.
                alreadyBooked += proportionalCalculatedTimeRegistrationWithBonus;

                //calculate version
                var budgetCodePresentingTeamLeaderBooking = teamLeadExistingBudgetCodes.Where(x => x.budgetcodeName == budgetCode.budgetcodename).SingleOrDefault();

                // A code the leader has not booked before starts at version 1; otherwise its
                // existing version plus one.
                var nextVersion = 1;
                if (budgetCodePresentingTeamLeaderBooking != null)
                {
                    nextVersion = budgetCodePresentingTeamLeaderBooking.version + 1;
                }

                CreateProcessedActualLine(teamLeader, budgetCode.budgetcodename, proportionalCalculatedTimeRegistrationWithBonus, nextVersion);
            }

            // Exact decimal comparison; truncation loses less than 0.01 per code.
            if (alreadyBooked != teamLeader.hours)
            {
                //Cut-off -> cannot reach 8 hours becuase of the two-decimal-cut-off, therefor we need to calculate how many hours we misss and add them
                //to the budget with the largest amount of hours
                var dataRow = _processedActualTable.OrderByDescending(x => x.Hours).FirstOrDefault();
                // Null only when bookedTeamData had no rows.
                if (dataRow != null)
                {
                    // Adds the signed difference, so the line would also be lowered if the sum
                    // ever exceeded the hours.
                    dataRow.Hours += teamLeader.hours - alreadyBooked;
                }
            }
            return alreadyBooked; //to be sure that the employee has created 8 hours
        }

        /// <summary>
        /// Removes all "R" lines built this run when the leader already had "R" bookings and none
        /// of them got a line with different hours, so an unchanged distribution is not saved
        /// again. With no earlier "R" bookings the lines are always kept.
        /// </summary>
        private void DeleteRLinesIfThereAreNoChanges(ExportTimeRegistrationData.TeamLeadExistingBudgetCodesDataTable teamLeadExistingBudgetCodes)
        {
            bool activityOnTeamLeaderBudgetLines = false;

            //Did the former auto distribution (on the team leader) distribute hours on other lines that the current auto distribution distributes?
            //If so, we do NOT need to create a 0-booking line
            var existingTeamLeaderBookings = teamLeadExistingBudgetCodes.Where(x => x.autodistribute == "R");

            // Where never returns null, so only the count decides the branch.
            if (existingTeamLeaderBookings != null && existingTeamLeaderBookings.Count() > 0)
            {
                foreach (var teamLeadBookingFromThePast in existingTeamLeaderBookings)
                {
                    // Create0BookingsForRLinesFromThePast has already given each earlier "R" code
                    // a line; a missing match counts as unchanged.
                    var lineWithEffectivelyBooked = _processedActualTable.Where(x => x.BudgetCodeName == teamLeadBookingFromThePast.budgetcodeName && x.AutoDistribute == "R").SingleOrDefault();
                    if (lineWithEffectivelyBooked != null && lineWithEffectivelyBooked.Hours != teamLeadBookingFromThePast.hours)
                    {
                        activityOnTeamLeaderBudgetLines = true;
                        break;
                    }
                }
            }
            else
            {
                // No earlier "R" booking to compare with, so every new line is kept.
                activityOnTeamLeaderBudgetLines = true;
            }

            if (!activityOnTeamLeaderBudgetLines)
            {
                // ToList takes the matches first, so deleting does not change the table while it
                // is being enumerated.
                var linesToDelete = _processedActualTable.Where(x => x.AutoDistribute == "R").ToList();
                foreach (var lineToDelete in linesToDelete)
                {
                    // These rows were added and never saved, so Delete takes them out of the table
                    // instead of marking them for a database delete.
                    lineToDelete.Delete();
                }
            }

        }

        /// <summary>
        /// Appends one row to _processedActualTable, dated to the leader's Monday, with Delta 0,
        /// External "Y", flag "R", a new Guid id and the run's session id.
        /// </summary>
        private void CreateProcessedActualLine(ExportTimeRegistrationData.AutomaticDictributionTeamLeaderRow teamLeader, string budgetCode, decimal hours, int version)
        {
            var tempToExportRow = _processedActualTable.NewPWA_ProcessedActualsRow();
            tempToExportRow.BudgetCodeName = budgetCode;
            tempToExportRow.Created = DateTime.Now;
            tempToExportRow.Delta = 0;
            tempToExportRow.External = "Y";
            tempToExportRow.Hours = hours;
            tempToExportRow.ID = Guid.NewGuid();
            tempToExportRow.OBSname = teamLeader.obsname;
            tempToExportRow.PersonnelNumber = teamLeader.personnelnumber;
            tempToExportRow.RegistrationDate = teamLeader.monday;
            tempToExportRow.SessionUID = _sessionUid;
            tempToExportRow.Version = version;
            tempToExportRow.AutoDistribute = "R";
            tempToExportRow.SessionUID = _sessionUid;
            _processedActualTable.AddPWA_ProcessedActualsRow(tempToExportRow);
        }

    }
}
