/*
 * Returns the input tactical file type table unchanged; no rows are checked, logged or deleted,
 * unlike the file type to OBS validation.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.MisNORVOTOR;

namespace Norvotor.Epm.Business.FileTypeObs
{
    internal class ValidateTacticalFileTypeOperation : Operation
    {
        public ValidateTacticalFileTypeOperation(string instanceUrl, string epmConfigPath) :
            base(instanceUrl, epmConfigPath)
        {
        }

        public TacticalFileTypeDataTable Execute(Norvotor.Epm.Context.Context context, TacticalFileTypeDataTable inputDataTable)
        {
            return inputDataTable;
        }
    }
}
