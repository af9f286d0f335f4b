namespace Nirvana.Web.UI.WebControls.Diagnostics
{
    /// <summary>The tabs of the DiagnosticControl, one per diagnosed area.</summary>
    public enum DiagnosticControlType
    {
        /// <summary>
        /// Underlying values run 0 to 8 in declaration order, so inserting or reordering members
        /// changes their numbers.
        /// </summary>
        Database,
        UserAccounts,
        FileShareLocations,
        WebUrls,
        Reporting,
        EventLog,
        Parameters,
        Package,
        UserRoles
    }

    /// <summary>
    /// Implemented by the page holding a ReportingControl: it creates the diagnostic report request of the
    /// subscription service and reads back the status of its entry.
    /// </summary>
    public interface IDiagnosticReportCallback
    {
        void FillDiagnosticReportInformation(DiagnosticReportInformation information);

        string GetSubscriptionEntryStatus(decimal subscriptionId);
    }
}
