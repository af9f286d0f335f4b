// Stand-in for the Project 2010 SDK sample "Impersonation" (Microsoft.SDK.Project.Samples.Impersonation): its typed
// TimesheetListDataSet, which the add-in's budget-code search form only places on its designer surface.
namespace Microsoft.SDK.Project.Samples.Impersonation
{
    public class TimesheetListDataSet : System.Data.DataSet
    {
        public TimesheetListDataSet() { DataSetName = "TimesheetListDataSet"; }
    }
}
