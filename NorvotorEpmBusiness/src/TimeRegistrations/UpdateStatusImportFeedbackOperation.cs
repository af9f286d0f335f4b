/*
 * Applies imported feedback to the processed actuals of one session and reports on it. Execute
 * uses a single adapter: it first logs the feedback rows reported as errors and as rejected, then
 * calls UpdateProcessActualsStatus for the session, and last logs how many processed actuals still
 * have status 'P'. Because of this order, the error and reject logging runs before the status
 * update and the 'P' count after it.
 */
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.TimeRegistrations.ImportMiskbcFeedback.ImportMisNorvotorFeedbackDataTableAdapters;
using Nirvana.Core.Business;
using Nirvana.Core.Transactions;
using System;
using Norvotor.Epm.Data.TimeRegistrations.ImportMiskbcFeedback;

namespace Norvotor.Epm.Business.TimeRegistrations
{
    using Operation = Nirvana.Core.Business.Operation;
    internal class UpdateStatusImportFeedbackOperation : Operation
    {
        public UpdateStatusImportFeedbackOperation(ISession session)
            : base(session) { }


        internal void Execute(Context.Context context, Guid sessionUid)
        {
            context.Logger.Write(ELoggingLevel.Verbose, "STARTING 'Update status import feedback in processed actuals' at {0}", new Object[]{DateTime.Now});

            using (var misNorvotorAdapter = new MisNorvotorFeedbackTableAdapter(context.InstanceUrl, context.EpmConfigPath))
            {
                LogErrorsAndRejects(misNorvotorAdapter, context);
                misNorvotorAdapter.UpdateProcessActualsStatus(sessionUid);
                LogStatusPWarning(misNorvotorAdapter, context);
            }
        }

        /// <summary>
        /// Both queries run before either loop; error rows are logged as warnings, rejected rows as
        /// information.
        /// </summary>
        private static void LogErrorsAndRejects(MisNorvotorFeedbackTableAdapter adapter, Context.Context context)
        {
            //Log
            var rejected = adapter.GetRejectedFeedback();
            var errors = adapter.GetErrors();

            foreach (ImportMisNorvotorFeedbackData.MisNorvotorFeedbackRow row in errors)
            {
                // Typed row accessors throw on null columns, so each nullable column is checked
                // and logged as an empty string instead.
                var personnelNumber = row.IsPersonnelNumberNull() ? String.Empty : row.PersonnelNumber;
                var obsName = row.IsOBSnameNull() ? String.Empty : row.OBSname;
                var bcName = row.IsBudgetCodeNameNull() ? String.Empty : row.BudgetCodeName;
                // RegistrationDate and Version use the current culture's default ToString format.
                var date = row.IsRegistrationDateNull() ? String.Empty : row.RegistrationDate.ToString();
                var version = row.IsVersionNull() ? String.Empty : row.Version.ToString();
                context.Logger.Write(ELoggingLevel.Warning, "XML record does not match processed actuals. Params: PersonnelNumber:{0}, OBS: {1}, Budget code: {2}, Version: {3}, TR-Date: {4}", new Object[]{personnelNumber, obsName, bcName, version, date});
            }
            
            foreach (ImportMisNorvotorFeedbackData.MisNorvotorFeedbackRow row in rejected)
            {
                var personnelNumber = row.IsPersonnelNumberNull() ? String.Empty : row.PersonnelNumber;
                var obsName = row.IsOBSnameNull() ? String.Empty : row.OBSname;
                var bcName = row.IsBudgetCodeNameNull() ? String.Empty : row.BudgetCodeName;
                var date = row.IsRegistrationDateNull() ? String.Empty : row.RegistrationDate.ToString();
                var version = row.IsVersionNull() ? String.Empty : row.Version.ToString();
                context.Logger.Write(ELoggingLevel.Information, "Processed actual was rejected. Params: PersonnelNumber:{0}, OBS: {1}, Budget code: {2}, Version: {3}, TR-Date: {4}", new Object[]{personnelNumber, obsName, bcName, version, date});
            }
        }

        /// <summary>
        /// Nothing is logged when the count is zero.
        /// </summary>
        private static void LogStatusPWarning(MisNorvotorFeedbackTableAdapter adapter, Context.Context context)
        {
            // The scalar count is cast to decimal only for the comparison and the message.
            decimal numberOfRecordsWithStatusP = (decimal)adapter.CountRecordsWithStatusP().Value;

            if (numberOfRecordsWithStatusP > 0)
            {
                context.Logger.Write(ELoggingLevel.Information, "{0} processed actuals still have status 'P'", new Object[]{numberOfRecordsWithStatusP });
            }
        }
    }
}
