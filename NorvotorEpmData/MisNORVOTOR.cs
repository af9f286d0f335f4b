// TableAdapter of the OBS (organisation breakdown structure) of MIS NORVOTOR.
namespace Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters
{
    using Norvotor.Epm.Entities.MisNORVOTOR;

    public partial class ObsTableAdapter : TableAdapterBase
    {
        public ObsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual ObsDataTable GetObs()
        {
            // Names every column rather than using *, so each row comes back with exactly these
            // ten columns, sorted by obsname, whatever else the obs table holds.
            return Fill(new ObsDataTable(), "select obsname, description, level, startdate, enddate, archive, isvalid, isleaf, modified, created from obs order by obsname");
        }
    }
}
