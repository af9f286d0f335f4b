/*
 * Inserts new parameters one row at a time through ParametersTableAdapter.InsertParameter. It
 * refuses IDs that are not positive or are already stored. Row state is not consulted, so every
 * row in the table is treated as a new parameter. GeneralFacade wraps the call in a transaction
 * that it commits only after Execute returns.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.General.GeneralTableAdapters;
using Norvotor.Epm.Entities.General;
using Nirvana.Core.Business;

namespace Norvotor.Epm.Business.General
{
    internal class SaveParameterOperation : Operation
    {
        public SaveParameterOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
            
        }
        public void Execute(ParametersDataTable parameterDataTable)
        {
            // A null or empty table does nothing.
            if (parameterDataTable != null && parameterDataTable.Rows.Count > 0)
            {
                using (var adapter = new ParametersTableAdapter(this.InstanceUrl, this.EpmConfigPath))
                {
                    foreach (ParametersRow parameterRow in parameterDataTable)
                    {
                        // An ID of zero or below, for example 0 or -1, stops the whole call with a
                        // BusinessException before that row is inserted.
                        if (parameterRow.ParameterID <= 0)
                        {
                            throw new BusinessException("Parameter must be greather than 0");
                        }
                        else
                        {
                            ParametersDataTable existsedRow = adapter.GetParameterByParameterID(parameterRow.ParameterID);
                            // Any stored row with this ID counts as a duplicate and throws. Rows
                            // earlier in the loop have already been inserted when a later row
                            // throws.
                            if (existsedRow.Rows.Count > 0)
                            {
                                throw new BusinessException("Parameter with this ID already exists");
                            }
                            else
                            {
                                var i = adapter.InsertParameter(parameterRow.ParameterID, parameterRow.ParameterName, parameterRow.ValueType);                                
                            }   
                        }
                    }
                }
            }
        }
    }
}
