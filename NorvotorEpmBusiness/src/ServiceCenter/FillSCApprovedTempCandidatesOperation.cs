/*
 * Runs the approved-candidates fill stored procedure for one session identifier and instance name,
 * after a verbose start entry. It is the first step of ServiceCenterFacade.PrepareData, ahead of
 * auto-distribution and the processed-actuals fills.
 */
using System;
using Microsoft.Office.Project.Server.Library;
using Microsoft.ProjectServer.Client;
using Norvotor.Epm.Context;
using Norvotor.Epm.Common.Resources;
using Norvotor.Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters;

namespace Norvotor.Epm.Business.ServiceCenter
{
    /// <summary>
    /// Is performing insertion of data into ServiceCenterApprovedTempCandidates
    /// </summary>
    internal class FillSCApprovedTempCandidatesOperation : Operation
    {
        /// <summary>
        /// Kept from the constructor so that Execute can log; the base operation takes only the URL
        /// and configuration path.
        /// </summary>
        private Norvotor.Epm.Context.Context _context;

        public FillSCApprovedTempCandidatesOperation(Context.Context context) :
            base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;
        }

        public void Execute(Guid sessionUid, string currentInstance)
        {
            _context.Logger.Write(Epm.Common.Enumerables.Logging.ELoggingLevel.Verbose, "STARTING fill approved temp candidates at {0}", DateTime.Now);
           // The adapter is disposed even when the procedure throws, and the exception goes to the
           // caller with nothing caught here.
           using (Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters.QueryTableAdapter tu = new Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters.QueryTableAdapter(InstanceUrl, EpmConfigPath))
           {
            tu.SP_PER_ApprovedTS_Temp_Candidates_Fill(sessionUid, currentInstance);
           }
        }
    }
}
