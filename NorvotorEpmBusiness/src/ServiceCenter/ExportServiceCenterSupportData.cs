/*
 * Carries the hours-per-day figure that the export operations divide recorded hours by.
 */
namespace Norvotor.Epm.Business.ServiceCenter
{
    public class ExportServiceCenterSupportData
    {
        public decimal HoursInDay { get; set; }
    }
}
