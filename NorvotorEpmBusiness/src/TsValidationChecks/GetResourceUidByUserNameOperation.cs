/*
 * Looks up the resource UID for a user account name.
 */
using System;
using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    internal class GetResourceUidByUserNameOperation:Operation
    {
        public GetResourceUidByUserNameOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {}

        public Guid Execute(string userName)
        {
            using (var adapter = new ResourceUidByUserAccountTableAdapter(InstanceUrl, EpmConfigPath))
            {
                var result = adapter.GetResourceUidByUserAccount(userName);
                // Zero matching rows and several matching rows both give Guid.Empty; only a unique
                // match returns its resource UID.
                return result.Count != 1 ? Guid.Empty : result[0].RES_UID;
            }
        }
    }
}
