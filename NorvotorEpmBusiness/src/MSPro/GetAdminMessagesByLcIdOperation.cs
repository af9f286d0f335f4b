/*
 * Reads the admin messages for one locale identifier through a table adapter bound to the instance
 * URL and configuration path; the adapter is disposed on return, while the returned table stays
 * with the caller.
 */
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Data.MSPro.MSProTableAdapters;
using Norvotor.Epm.Entities.MSPro;

namespace Norvotor.Epm.Business.MSPro
{
    internal class GetAdminMessagesByLcIdOperation : Operation
    {
        public GetAdminMessagesByLcIdOperation(string instanceUrl, string epmConfigPath)
            :base(instanceUrl, epmConfigPath)
        {
        }

        public AdminMessagesDataTable Execute(decimal lcId)
        {
            using (AdminMessagesTableAdapter adminMessagesTableAdapter = new AdminMessagesTableAdapter(InstanceUrl, EpmConfigPath))
                return adminMessagesTableAdapter.GetMessagesByLcId(lcId);
        }
    }
}
