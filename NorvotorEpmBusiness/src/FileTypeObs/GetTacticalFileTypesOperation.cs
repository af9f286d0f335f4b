/*
 * Reads the stored tactical file type rows from the data layer and returns them to the caller as a
 * typed data table.
 */
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Entities.MisNORVOTOR;

namespace Norvotor.Epm.Business.FileTypeObs
{
    internal class GetTacticalFileTypesOperation : Operation
    {
        public GetTacticalFileTypesOperation(string instanceUrl, string epmConfigPath) :
            base(instanceUrl, epmConfigPath)
        {
        }

        public TacticalFileTypeDataTable Execute()
        {
            // The adapter is built fresh on each call from the instance URL and config path held
            // by the Operation base class.
            var taTacticalFileType = new TacticalFileTypeTableAdapter(InstanceUrl, EpmConfigPath);
            var misNORVOTORFileTypeDataTable = new TacticalFileTypeDataTable();
            misNORVOTORFileTypeDataTable = taTacticalFileType.GetTacticalFileTypes();

            return misNORVOTORFileTypeDataTable;
        }
    }
}
