/*
 * Logs an information message through the caller's context, then writes a
 * RegistrationPeriodsDataTable back to the database.
 */
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Entities;
using Norvotor.Epm.Entities.MisNORVOTOR;

namespace Norvotor.Epm.Business.Resources
{
    internal class SaveRegistrationPeriodsOperation : Operation
    {
        public SaveRegistrationPeriodsOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        { }

        public void Execute(Norvotor.Epm.Context.Context context, RegistrationPeriodsDataTable periodsDataTable)
        {
            context.Logger.Write(ELoggingLevel.Information, "Saving Registration Periods");

            var registrationPeriodsTableAdapter = new RegistrationPeriodsTableAdapter(InstanceUrl, EpmConfigPath);
            // The whole table goes to Update, so the table adapter uses each row's state to decide
            // whether to insert, update or delete it.
            registrationPeriodsTableAdapter.Update(periodsDataTable);
        }
    }
}
