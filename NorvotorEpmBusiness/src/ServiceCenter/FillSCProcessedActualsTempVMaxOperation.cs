/*
 * Runs the processed-actuals vmax fill stored procedure for one session after a verbose start
 * entry. PrepareData runs it after the optional auto-distribution and before the to-export fill,
 * and FillSCProcessedActualsTempVMax runs it alone.
 */
using System;
using Norvotor.Epm.Common.Resources;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters;

namespace Norvotor.Epm.Business.ServiceCenter
{
    public class FillSCProcessedActualsTempVMaxOperation : Operation
    {
        private Norvotor.Epm.Context.Context _context;

        public FillSCProcessedActualsTempVMaxOperation(Context.Context context) : base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;
        }

        public void Execute(Guid sessionUid)
        {
            _context.Logger.Write(Epm.Common.Enumerables.Logging.ELoggingLevel.Verbose, "STARTING fill processed actuals temp vmax at {0}", DateTime.Now);
            using (Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters.QueryTableAdapter tu = new Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters.QueryTableAdapter(InstanceUrl, EpmConfigPath))
            {
                // Only the session identifier is passed; unlike the steps around it, this
                // procedure takes no instance name.
                tu.SP_PER_ProcessedActuals_Temp_Vmax_Fill(sessionUid);
            }
        }
    }
}
