/*
 * Reads security group memberships: Execute builds a SecurityGroupMembershipsTableAdapter from the
 * instance URL and EPM config path handed to the Operation base, and returns the table produced by
 * its GetSecurityGroupMemberships query.
 */
using Norvotor.Epm.Entities;
using Norvotor.Epm.Business;
using Norvotor.Epm.Context;

namespace Norvotor.Epm.Business.Resources
{
    internal class GetSecurityGroupMembershipsOperation : Operation
    {
        public GetSecurityGroupMembershipsOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public Entities.ID2.SecurityGroupMembershipsDataTable Execute()
        {
            Data.ID2.ID2TableAdapters.SecurityGroupMembershipsTableAdapter tblSecurityGroupMemberships = new Data.ID2.ID2TableAdapters.SecurityGroupMembershipsTableAdapter(InstanceUrl, EpmConfigPath);
            return tblSecurityGroupMemberships.GetSecurityGroupMemberships();
        }

    }
}
