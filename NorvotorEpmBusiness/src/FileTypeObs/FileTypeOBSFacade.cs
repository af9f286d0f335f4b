using System;
using System.Transactions;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.MisNORVOTOR;
using static Nirvana.Core.Common.Tracing;
using Nirvana.Core.Transactions;
using Norvotor.Epm.Entities.General;
using Norvotor.Epm.Common.Configuration;

namespace Norvotor.Epm.Business.FileTypeObs
{
    /// <summary>
    /// Helps to  author and display the file type obs
    /// </summary>
    public static class FileTypeOBSFacade
    {
        /// <summary>
        /// Gets the file types obs.
        /// </summary>
        /// <returns></returns>
        public static TacticalFileTypeObsDataTable GetFileTypesObs(string instanceUrl, string epmConfigPath)
        {
            // The trace scope and the session are opened before the operation and disposed after
            // it returns or throws. The session therefore lives only for this one call.
            using (NewTraceInputs())
            using (ISession session = SessionManager.CreateSession())
            {
                // The operation gets the same instance URL and config path as the facade method,
                // so it reads from the same instance.
                TacticalFileTypeObsDataTable result = new GetFileTypesObsOperation(instanceUrl,epmConfigPath).Execute();
                return result;
            }
        }

        /// <summary>
        /// Gets all the Tactical file types.
        /// </summary>
        /// <returns>A data table containing Tactical file types</returns>
        public static TacticalFileTypeDataTable GetTacticalFileTypes(string instanceUrl, string epmConfigPath)
        {
            using (NewTraceInputs())
            using (ISession session = SessionManager.CreateSession())
            {
                // The result is returned from inside both using blocks. Disposal happens after
                // Execute finishes, not before.
                TacticalFileTypeDataTable result = new GetTacticalFileTypesOperation(instanceUrl,epmConfigPath).Execute();
                return result;
            }
        }

        /// <summary>
        /// Processes the file types obs.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="existinFTObsgDataTable">The existin FT obsg data table.</param>
        /// <param name="inputFTObsDataTable">The input FT obs data table.</param>
        /// <returns>Returns Tactical File Type Obs Data Table</returns>
        public static TacticalFileTypeObsDataTable ProcessFileTypesObs(string instanceUrl, string epmConfigPath, Context.Context context,
                             TacticalFileTypeObsDataTable existinFTObsgDataTable,
                             TacticalFileTypeObsDataTable inputFTObsDataTable)
        {
            using (NewTraceInputs(context, existinFTObsgDataTable, inputFTObsDataTable))
            using (ISession session = SessionManager.CreateSession())
            {
                // Both the existing and the input tables are passed on unchanged. The merged table
                // comes back from the operation.
                return new ProcessFileTypesObsOperation(instanceUrl,epmConfigPath).Execute(context, existinFTObsgDataTable, inputFTObsDataTable);
            }
        }

        /// <summary>
        /// Processes the file types.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="existingTFTDataTable">The existing TFT data table.</param>
        /// <param name="inputTFTDataTable">The input TFT data table.</param>
        /// <returns></returns>
        public static TacticalFileTypeDataTable ProcessTacticalFileTypes(string instanceUrl, string epmConfigPath, 
            Context.Context context,
            TacticalFileTypeDataTable existingTFTDataTable,
            TacticalFileTypeDataTable inputTFTDataTable)
        {
            using (NewTraceInputs(context, existingTFTDataTable, inputTFTDataTable))
            using (ISession session = SessionManager.CreateSession())
            {
                return new ProcessTacticalFileTypesOperation(instanceUrl,epmConfigPath).Execute(context, existingTFTDataTable, inputTFTDataTable);
            }
        }

        /// <summary>
        /// Validates the file type obs.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="inputDataTable">The input data table.</param>
        /// <returns></returns>
        public static TacticalFileTypeObsDataTable ValidateFileTypeObs(string instanceUrl, string epmConfigPath, Context.Context context, TacticalFileTypeObsDataTable inputDataTable)
        {
            using (NewTraceInputs(context, inputDataTable))
            using (ISession session = SessionManager.CreateSession())
            {
                // Validation returns a table rather than a flag; callers read the outcome from the
                // returned rows.
                TacticalFileTypeObsDataTable result = new ValidateFileTypeObsOperation(instanceUrl,epmConfigPath).Execute(context, inputDataTable);
                return result;
            }
        }
        /// <summary>
        /// Validates the tactical file type.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="inputDataTable">The input data table.</param>
        /// <returns></returns>
        public static TacticalFileTypeDataTable ValidateTacticalFileType(string instanceUrl, string epmConfigPath, Context.Context context, TacticalFileTypeDataTable inputDataTable)
        {
            using (NewTraceInputs(context, inputDataTable))
            using (ISession session = SessionManager.CreateSession())
            {
                TacticalFileTypeDataTable result = new ValidateTacticalFileTypeOperation(instanceUrl,epmConfigPath).Execute(context, inputDataTable);
                return result;
            }
        }

        /// <summary>
        /// Saves the tactical file types obs.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="tftDataTable">The TFT data table.</param>
        /// <param name="ftObsDataTable">The FT obs data table.</param>
        public static void SaveTacticalFileTypesObs(string instanceUrl, string epmConfigPath, Context.Context context, TacticalFileTypeDataTable tftDataTable, TacticalFileTypeObsDataTable ftObsDataTable)
        {
            // The transaction scope is opened inside the session. Its timeout comes from the
            // instance settings for this URL and config path.
            using (NewTraceInputs(context, tftDataTable, ftObsDataTable))
            using (ISession session = SessionManager.CreateSession())
            using (var transaction = new TransactionScope(TransactionScopeOption.Required, new Instance(instanceUrl, epmConfigPath).InstanceTransactionTimeout))
            {
                // Both saves share one ambient transaction. Tactical file types are written first,
                // then the obs rows.
                new SaveTacticalFileTypesOperation(instanceUrl,epmConfigPath).Execute(context, tftDataTable);
                new SaveFileTypesObsOperation(instanceUrl,epmConfigPath).Execute(context, ftObsDataTable);
                // This line is reached only when both saves return. If either throws, Complete is
                // skipped, and disposing the scope rolls back whatever enlisted in it, so the two
                // saves commit together or not at all.
                transaction.Complete();
            }
        }
    }
}
