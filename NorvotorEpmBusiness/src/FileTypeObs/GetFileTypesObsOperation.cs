/*
 * Reads the stored tactical file type to OBS rows from the data layer and returns them to the
 * caller as a typed data table.
 */
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Entities.MisNORVOTOR;

namespace Norvotor.Epm.Business.FileTypeObs
{
    internal class GetFileTypesObsOperation : Operation
    {
        public GetFileTypesObsOperation(string instanceUrl, string epmConfigPath) :
            base(instanceUrl, epmConfigPath)
        {
        }

        public TacticalFileTypeObsDataTable Execute()
        {
            // The adapter is built fresh on each call from the instance URL and config path held
            // by the Operation base class.
            var taTacticalFileTypeObs = new TacticalFileTypeObsTableAdapter(InstanceUrl, EpmConfigPath);
            var misNORVOTORFileTypeObsDataTable = new TacticalFileTypeObsDataTable();
            misNORVOTORFileTypeObsDataTable = taTacticalFileTypeObs.GetTacticalFileTypesOBS();

            return misNORVOTORFileTypeObsDataTable;
        }
    }
}
