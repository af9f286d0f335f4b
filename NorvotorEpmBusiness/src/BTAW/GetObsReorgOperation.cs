/*
 * Passes an existing OBS and an old OBS to ChecksTableAdapter.GetObsReorg and returns the string
 * that the adapter writes back.
 */
using Norvotor.Epm.Data.BTAW.BTAWTableAdapters;

namespace Norvotor.Epm.Business.Btaw
{
    internal class GetObsReorgOperation : Operation
    {
        public GetObsReorgOperation(string instanceUrl, string epmConfigPath): base(instanceUrl, epmConfigPath){}
        public string Execute(string existingObs, string oldObs)
        {
            // Starts as an empty string, which is returned if the adapter does not assign the
            // value.
            var obsReorg = string.Empty;
            using (ChecksTableAdapter adapter = new ChecksTableAdapter(InstanceUrl, EpmConfigPath))
            {
                adapter.GetObsReorg(existingObs, oldObs, ref obsReorg);
            }
            return obsReorg;
        }
    }
}
