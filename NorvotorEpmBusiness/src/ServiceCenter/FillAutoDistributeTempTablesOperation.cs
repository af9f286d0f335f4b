/*
 * Runs three stored procedures in order on one disposable query adapter: distribution lines, then
 * team lead data, then team member data. It writes a verbose start entry first. It is a
 * session-based Nirvana operation, and ServiceCenterFacade.FillAutoDistributeTempTables creates
 * and disposes that session around the call.
 */
using System;
using Microsoft.Office.Project.Server.Library;
using Microsoft.ProjectServer.Client;
using Norvotor.Epm.Context;
using Norvotor.Epm.Common.Resources;
using Norvotor.Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters;
using Nirvana.Core.Business;
using Nirvana.Core.Transactions;

namespace Norvotor.Epm.Business.ServiceCenter
{
    internal class FillAutoDistributeTempTablesOperation : Nirvana.Core.Business.Operation
    {
        public FillAutoDistributeTempTablesOperation(ISession session) : base(session) { }

        public void Execute(Norvotor.Epm.Context.Context context)
        {
            using (Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters.QueryTableAdapter tu = new Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters.QueryTableAdapter(context.InstanceUrl, context.EpmConfigPath))
            {
                context.Logger.Write(Epm.Common.Enumerables.Logging.ELoggingLevel.Verbose, "STARTING fill autodistribute temp tables at {0}", DateTime.Now);
                // If a procedure throws, the later procedures do not run and the adapter is still
                // disposed.
                tu.SP_PER_AutoDist_DistributionLines_Fill();
                tu.SP_PER_AutoDist_TeamLeadEcars_Fill();
                tu.SP_PER_AutoDist_TeamMemberData_Fill();
            }
        }
    }
}
