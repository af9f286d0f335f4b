/*
 * Runs the stored procedure SP_PER_Export_Transfer_TempToExport2ProcessedActuals for one session
 * identifier and instance name, after it writes a verbose start entry.
 * ServiceCenterFacade.UpdateDatabaseAfterExport calls it before the status update, inside the same
 * transaction scope.
 */
using System;
using Norvotor.Epm.Common.Resources;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters;
using System.Data.SqlClient;

namespace Norvotor.Epm.Business.ServiceCenter
{
    public class CopyExportDataToProcessedActualsOperation : Operation
    {
        /// <summary>
        /// Kept from the constructor so that Execute can reach the logger, because the base
        /// operation receives only the URL and path.
        /// </summary>
        private Norvotor.Epm.Context.Context _context;

        public CopyExportDataToProcessedActualsOperation(Context.Context context) :
            base(context.InstanceUrl, context.EpmConfigPath) { _context = context; }

        public void Execute(Guid sessionUid, string currentInstance)
        {
            _context.Logger.Write(Epm.Common.Enumerables.Logging.ELoggingLevel.Verbose, "STARTING copy temp data to Processed Actuals at {0}", DateTime.Now);
            
            // The query adapter is disposed when the procedure returns or throws, and exceptions
            // reach the caller unhandled.
            using (Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters.QueryTableAdapter tu = new Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters.QueryTableAdapter(InstanceUrl, EpmConfigPath))
            {
                tu.SP_PER_Export_Transfer_TempToExport2ProcessedActuals(sessionUid, currentInstance);
            }

        }
    }
}
