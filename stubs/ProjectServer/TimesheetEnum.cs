// Stand-in for Microsoft.Office.Project.Server.Library.TimesheetEnum (Project Server): the approval status of a timesheet line.
namespace Microsoft.Office.Project.Server.Library
{
    public class TimesheetEnum
    {
        public enum LineStatus
        {
            PendingApproval = 0,
            Approved = 1,
            Rejected = 2,
            NotApplicable = 3
        }
    }
}
