/*
 * Runs the stored procedure that fills the to-export temporary data for a session and instance,
 * after a verbose start entry. It is the last step of PrepareData, and
 * ServiceCenterFacade.FillSCTempToExport can also call it on its own.
 */
using System;
using Microsoft.Office.Project.Server.Library;
using Microsoft.ProjectServer.Client;
using Norvotor.Epm.Context;
using Norvotor.Epm.Common.Resources;
using Norvotor.Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters;

namespace Norvotor.Epm.Business.ServiceCenter
{
    public class FillSCTempToExportOperation : Operation
    {
        /// <summary>
        /// Kept from the constructor so that Execute can reach the logger.
        /// </summary>
        private Norvotor.Epm.Context.Context _context;
        public FillSCTempToExportOperation(Context.Context context) :
            base(context.InstanceUrl, context.EpmConfigPath) { _context = context; }

        public void Execute(Guid sessionUid, string currentInstance)
        {
            _context.Logger.Write(Epm.Common.Enumerables.Logging.ELoggingLevel.Verbose, "STARTING fill processed actuals temp to export at {0}", DateTime.Now);

            // The adapter lives only for this one call and is disposed even if the procedure
            // throws.
            using (Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters.QueryTableAdapter tu = new Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters.QueryTableAdapter(InstanceUrl, EpmConfigPath))
            {
                tu.SP_PER_ProcessedActuals_Temp_ToExport_Fill(sessionUid, currentInstance);
            }
        }
    }
}
