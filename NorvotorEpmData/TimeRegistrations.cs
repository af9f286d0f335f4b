// TableAdapters of the time-registration export to MIS NORVOTOR (SP_PER_* as functions per_*): approved candidates, the delta
// to send, processed actuals and their versions, the automatic distribution of team leads' hours and the feedback import.
namespace Norvotor.Epm.Data.TimeRegistrations.ExportTimeRegistrationDataTableAdapters
{
    using System;
    using System.Data;
    using System.Linq;

    public partial class QueriesTableAdapter : TableAdapterBase
    {
        public QueriesTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>The point-of-view date of the time registrations (configuration).</summary>
        public virtual DateTime? GetPovDate() { return Value<DateTime>(Scalar("select valuedate from configuration where parameterid = 3201")); }
        /// <summary>
        /// Fills the approved candidates for the session. The int returned comes from
        /// ExecuteNonQuery, not from the function.
        /// </summary>
        public virtual int FillApprovedTSTempCandidates(Guid? sessionUid) { return Execute("select per_approved_ts_temp_candidates_fill(@p0::uuid)", sessionUid); }
        /// <summary>
        /// The function's scalar result goes into altered, and a null result leaves altered null.
        /// Value&lt;int&gt; converts it with Convert.ChangeType, which throws OverflowException for
        /// a value outside int. The method itself always returns 0.
        /// </summary>
        public virtual int ApprovedTS_Temp_Candidates_ReOrg(ref int? altered) { altered = Value<int>(Scalar("select per_approved_ts_temp_candidates_reorg()")); return 0; }
        /// <summary>
        /// Takes no session, so the function works on all data it reads.
        /// </summary>
        public virtual int FillProcessedActualsTempVmax() { return Execute("select per_processed_actuals_temp_vmax_fill()"); }
        /// <summary>
        /// Takes no session, so the function alone decides which to-export rows are moved into the
        /// processed actuals.
        /// </summary>
        public virtual int TransferTempToExportToProcessedActuals() { return Execute("select per_transfer_temp_toexport_to_processed_actuals()"); }
        public virtual int SetAutoDistributeField() { return Execute("select per_set_autodistribute_field()"); }
        /// <summary>A line to send again after a distribution gets the version after the distributed ones.</summary>
        public virtual int UpdateNVersionsInTempAfterAutomaticUpdateBooking()
        {
            // The subquery takes the highest version per key (person, OBS, budget code, date)
            // across all processed actuals, whatever their session or status. Suppose the
            // processed actuals hold versions 1 and 2 for a key: a temp row at version 2 becomes
            // version 3, while a temp row at version 4 keeps its value. Temp rows whose key has no
            // processed actual find no join partner and are left unchanged.
            return Execute("update processed_actuals_temp_toexport t set version = v.version + 1 from (select personnelnumber, obsname, budgetcodename, registrationdate, max(version) as version from processed_actuals group by 1, 2, 3, 4) v where v.personnelnumber = t.personnelnumber and v.obsname = t.obsname and v.budgetcodename = t.budgetcodename and v.registrationdate = t.registrationdate and t.version <= v.version");
        }
        /// <summary>
        /// Marks this session's N rows as P. GetData and CleanupProcessedActuals read only N rows,
        /// so after this call they no longer see those rows.
        /// </summary>
        public virtual int SetProcessedActualsExportUpdateStatus2P(Guid? sessionUid) { return Execute("update processed_actuals set status = 'P' where sessionuid = @p0::uuid and status = 'N'", sessionUid); }
        /// <summary>
        /// Deletes only this session's rows still at N. Once they have been set to P, this deletes
        /// nothing for that session.
        /// </summary>
        public virtual int CleanupProcessedActuals(Guid? sessionUid) { return Execute("delete from processed_actuals where sessionuid = @p0::uuid and status = 'N'", sessionUid); }
    }

    public partial class DataForExportFileTableAdapter : TableAdapterBase
    {
        public DataForExportFileTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual ExportTimeRegistrationData.DataForExportFileDataTable GetData(Guid? sessionUid)
        {
            // The left join keeps a line even when approved_actuals() has no name for the person,
            // and coalesce then gives empty names. Only the session's N rows are read, ordered by
            // person, registration date and budget code.
            return Fill(new ExportTimeRegistrationData.DataForExportFileDataTable(), "select p.personnelnumber, coalesce(n.lastname, '') as lastname, coalesce(n.firstname, '') as firstname, p.registrationdate, p.obsname, p.budgetcodename, p.hours, p.version from processed_actuals p left join (select distinct personnelnumber, lastname, firstname from approved_actuals()) n using (personnelnumber) where p.sessionuid = @p0::uuid and p.status = 'N' order by 1, 4, 6", sessionUid);
        }
    }

    public partial class ProcessedActualsTempToExportTableAdapter : TableAdapterBase
    {
        public ProcessedActualsTempToExportTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        /// <summary>Fills the delta to send; returns the lost registrations (approved but not sendable).</summary>
        public virtual ExportTimeRegistrationData.ProcessedActualsTempToExportDataTable FillProcessedActualsTempToExport(Guid? sessionUid, ref int? countNew,
            ref int? countSendAgain, ref int? countVmaxUpdatesSpecialCase, ref int? countVmaxUpdates, ref int? countSendAgainSpecialCase1,
            ref int? countSendAgainSpecialCase2, ref int? countLost)
        {
            // The function returns one row whose first three columns are read as the new,
            // send-again and lost counts.
            object[] row = FirstRow("select * from per_processed_actuals_temp_toexport_fill(@p0::uuid)", sessionUid);
            // Value<int> turns a DBNull column into a null count.
            countNew = Value<int>(row[0]); countSendAgain = Value<int>(row[1]); countLost = Value<int>(row[2]);
            // The function supplies no values for these four counters, so they are set to 0 on
            // every call.
            countVmaxUpdatesSpecialCase = countVmaxUpdates = countSendAgainSpecialCase1 = countSendAgainSpecialCase2 = 0;
            // Reads the candidates table after the function has run. It returns only rows whose
            // personnel number is null, and coalesce turns that null into an empty string in the
            // result.
            return Fill(new ExportTimeRegistrationData.ProcessedActualsTempToExportDataTable(), "select coalesce(personnelnumber, '') as personnelnumber, registrationdate, obsname, budgetcodename from approved_ts_temp_candidates where personnelnumber is null");
        }
    }

    public partial class AutomaticDictributionTeamLeaderTableAdapter : TableAdapterBase
    {
        public AutomaticDictributionTeamLeaderTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual ExportTimeRegistrationData.AutomaticDictributionTeamLeaderDataTable GetDataTeamLeadDistributedBookings(DateTime? povDate, Guid? sessionUid)
        {
            // A null povDate or sessionUid is sent as DBNull. The function determines the columns,
            // and they must fit the data table.
            return Fill(new ExportTimeRegistrationData.AutomaticDictributionTeamLeaderDataTable(), "select * from per_autodist_team_lead_bookings(@p0::timestamp, @p1::uuid)", povDate, sessionUid);
        }
    }

    public partial class TeamBudgetCodesTableAdapter : TableAdapterBase
    {
        public TeamBudgetCodesTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual ExportTimeRegistrationData.TeamBudgetCodesDataTable GetTeamBudgetCodeData(string obs, DateTime? monday, DateTime? sunday, string personnelNumber)
        {
            // The parameters go in the order obs, monday, sunday, personnel number.
            // GetTeamLeadExistingBudgetCodes puts the personnel number first, so the two calls are
            // not interchangeable.
            return Fill(new ExportTimeRegistrationData.TeamBudgetCodesDataTable(), "select * from per_autodist_team_budget_codes(@p0, @p1::timestamp, @p2::timestamp, @p3)", obs, monday, sunday, personnelNumber);
        }
    }

    public partial class TeamLeadExistingBudgetCodesTableAdapter : TableAdapterBase
    {
        public TeamLeadExistingBudgetCodesTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual ExportTimeRegistrationData.TeamLeadExistingBudgetCodesDataTable GetTeamLeadExistingBudgetCodes(string personnelNumber, string obs, DateTime? monday, DateTime? sunday)
        {
            // Here the personnel number is the first parameter and the OBS the second, followed by
            // the week's Monday and Sunday.
            return Fill(new ExportTimeRegistrationData.TeamLeadExistingBudgetCodesDataTable(), "select * from per_autodist_team_lead_existing(@p0, @p1, @p2::timestamp, @p3::timestamp)", personnelNumber, obs, monday, sunday);
        }
    }

    public partial class PWA_ProcessedActualsTableAdapter : RowTableAdapterBase
    {
        public PWA_ProcessedActualsTableAdapter(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath, "processed_actuals", "ID", "ID,SessionUID,PersonnelNumber,OBSname,BudgetCodeName,RegistrationDate,Version,Hours,Delta,External,AutoDistribute,Created") { }
        /// <summary>
        /// Passes every row of the table, in any row state, to UpdateRows.
        /// </summary>
        public virtual int Update(ExportTimeRegistrationData.PWA_ProcessedActualsDataTable table) { return UpdateRows(table.Rows.Cast<DataRow>()); }
        /// <summary>The distributed line of the team lead is marked D (distributed).</summary>
        public virtual int SetAutoDistributeToD(string personnelNumber, string obs, string budgetCode, int? version, string periodName)
        {
            // periodName must match the ISO week label that to_char builds. date_trunc moves the
            // date to its week's Monday, then 'IYYY-"W"IW' writes the ISO year, a literal W and
            // the two-digit week, so a date in ISO week 5 of year Y matches "Y-W05". Only rows
            // still at Y and at or below the given version change. A null version makes the
            // comparison null, so then no row changes.
            return Execute("update processed_actuals set autodistribute = 'D' where personnelnumber = @p0 and obsname = @p1 and budgetcodename = @p2 and version <= @p3 and autodistribute = 'Y' and to_char(date_trunc('week', registrationdate), 'IYYY-\"W\"IW') = @p4", personnelNumber, obs, budgetCode, version, periodName);
        }
    }
}

namespace Norvotor.Epm.Data.TimeRegistrations.ImportMiskbcFeedback.ImportMisNorvotorFeedbackDataTableAdapters
{
    using System;
    using System.Data;
    using System.Linq;

    public partial class MisNorvotorFeedbackTableAdapter : RowTableAdapterBase
    {
        /// <summary>
        /// The key is made of five columns: the feedback line's person, date, OBS, version and
        /// budget code.
        /// </summary>
        public MisNorvotorFeedbackTableAdapter(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath, "misnorvotor_feedback", "PersonnelNumber,RegistrationDate,OBSname,Version,BudgetCodeName", "PersonnelNumber,RegistrationDate,OBSname,Version,BudgetCodeName,Status") { }
        /// <summary>
        /// The alias f is what the correlated Matches clause refers to.
        /// </summary>
        private const string Select = "select personnelnumber, registrationdate, obsname, version, budgetcodename, status from misnorvotor_feedback f";
        /// <summary>
        /// A feedback line matches when a processed actual has the same person, OBS, budget code,
        /// date and version. Session and status are not compared.
        /// </summary>
        private const string Matches = "exists (select 1 from processed_actuals p where p.personnelnumber = f.personnelnumber and p.obsname = f.obsname and p.budgetcodename = f.budgetcodename and p.registrationdate = f.registrationdate and p.version = f.version)";

        /// <summary>
        /// Empties the whole feedback table, not just one session's rows.
        /// </summary>
        public virtual int ClearTable() { return Execute("delete from misnorvotor_feedback"); }
        /// <summary>
        /// Passes every row of the table, in any row state, to UpdateRows.
        /// </summary>
        public virtual int Update(ImportMisNorvotorFeedbackData.MisNorvotorFeedbackDataTable table) { return UpdateRows(table.Rows.Cast<DataRow>()); }
        /// <summary>
        /// Returns NOK feedback lines that do match a processed actual. Lines that match none are
        /// returned by GetErrors instead, whatever their status.
        /// </summary>
        public virtual ImportMisNorvotorFeedbackData.MisNorvotorFeedbackDataTable GetRejectedFeedback() { return Fill(new ImportMisNorvotorFeedbackData.MisNorvotorFeedbackDataTable(), Select + " where f.status = 'NOK' and " + Matches); }
        /// <summary>Feedback lines that match no processed actual.</summary>
        public virtual ImportMisNorvotorFeedbackData.MisNorvotorFeedbackDataTable GetErrors() { return Fill(new ImportMisNorvotorFeedbackData.MisNorvotorFeedbackDataTable(), Select + " where not " + Matches); }
        /// <summary>
        /// The session's status changes from the imported feedback are made inside the database
        /// function.
        /// </summary>
        public virtual int UpdateProcessActualsStatus(Guid? sessionUid) { return Execute("select per_update_status_import_feedback(@p0::uuid)", sessionUid); }
        /// <summary>
        /// count(*) always returns a number, so the result is never null. It counts P rows of every
        /// session.
        /// </summary>
        public virtual int? CountRecordsWithStatusP() { return Value<int>(Scalar("select count(*)::int from processed_actuals where status = 'P'")); }
    }
}
