/*
 * Returns the owner and membership rows for one project GUID, fetched through an adapter that the
 * using block disposes after the query table is returned.
 */
namespace Norvotor.Epm.Business.Posum
{
    using System;
    using Data.Posum.PosumTableAdapters;
    using Entities.Posum;

    internal class GetOwnerAndMemberShipOperation : Operation
    {
        public GetOwnerAndMemberShipOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        public OwnerandMembershipDataTable Execute(Guid projectId)
        {
            using (OwnerandMembershipTableAdapter ownerandMembershipTableAdapter = new OwnerandMembershipTableAdapter(InstanceUrl, EpmConfigPath))
            {
                return ownerandMembershipTableAdapter.GetOwnerAndMemberShip(projectId);
            }
        }
    }
}
