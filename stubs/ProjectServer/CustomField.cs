// Stand-in for Microsoft.Office.Project.Server.Library.CustomField (Project Server): the data types of enterprise custom fields.
namespace Microsoft.Office.Project.Server.Library
{
    public class CustomField
    {
        public enum Type
        {
            DATE = 4,
            DURATION = 6,
            COST = 9,
            NUMBER = 15,
            FLAG = 17,
            TEXT = 21,
            FINISHDATE = 27
        }
    }
}
