/*
 * Exposes the owner and membership lookup publicly, calling the operation directly with no trace,
 * session or transaction scope.
 */
namespace Norvotor.Epm.Business.Posum
{
    using System;
    using Entities.Posum;

    public static class PosumFacade
    {
        public static OwnerandMembershipDataTable GetOwnerAndMemberShip(string instanceUrl, string epmConfigPath, Guid projectUid)
        {
            return new GetOwnerAndMemberShipOperation(instanceUrl, epmConfigPath).Execute(projectUid);
        }
    }
}
