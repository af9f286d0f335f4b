/*
 * Fetches owner and membership rows for a project, sending the GUID as a string. It returns an
 * empty table if the reply cannot be read.
 */
using System;
using Norvotor.Epm.Entities.Posum;

namespace Norvotor.Epm.Addins.WSFacade
{
    public class PosumFacade:WSFacadeBase
    {
        public static OwnerandMembershipDataTable GetOwnerAndMemberShip(string instanceUrl, Guid projectUid)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            var data = facadeBase.Client.Posum_GetOwnerAndMemberShip(instanceUrl, projectUid.ToString());
            return WSHelper.DataDeserialize<OwnerandMembershipDataTable>(data);
        }
    }
}
