// TableAdapter of the WBS export for SAP: the planned work per tactical file, WBS level (time registration code and OBS) and month.
namespace Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters
{
    using Norvotor.Epm.Entities.MisNORVOTOR;

    public partial class WbsForUploadTableAdapter : TableAdapterBase
    {
        public WbsForUploadTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual WbsForUploadDataTable GetData()
        {
            return Fill(new WbsForUploadDataTable(), "select * from wbs_for_upload order by 1, 2, 3, 4, 5");
        }
    }
}
