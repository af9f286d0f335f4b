/*
 * Looks up a single error message row by error code and LCID. It fills a local
 * ErrorMessageDataTable through an ErrorMessageTableAdapter.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.General.GeneralTableAdapters;
using Norvotor.Epm.Entities.General;
using System;

namespace Norvotor.Epm.Business.General
{
    internal class GetErrorMessageByErrorCodeAndLCIDOperation : Operation
    {
        public GetErrorMessageByErrorCodeAndLCIDOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
 
        }
        public ErrorMessageRow Execute(int errorCode, int LCID)
        {
            using (var adapter = new ErrorMessageTableAdapter(this.InstanceUrl, this.EpmConfigPath))
            {
                var result = new ErrorMessageDataTable();
                try
                {
                    // The fill count must be exactly 1 for the stored row to be returned. With
                    // zero matches or more than one, a new empty row from this table's
                    // NewErrorMessageRow is returned instead.
                    if (adapter.GetErrorMessageByErrorCodeAndLCID(result, errorCode, LCID) == 1)
                    {
                        return result[0];
                    }
                    else
                    {
                        return result.NewErrorMessageRow();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the fill, such as a database error, is rethrown as a general
                    // Exception. The original error is kept as its InnerException.
                    throw new Exception("No error message in the database!", ex);
                }
            }
        }
    }
}
