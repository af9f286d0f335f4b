/*
 * Runs the redistribution stored procedure for one session and instance after a verbose start
 * entry. It is a session-based Nirvana operation. ServiceCenterFacade.PerformAutoDistribute
 * creates and disposes that session, and PrepareData calls it only after the auto-distribute temp
 * tables are filled.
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

    internal class PerformAutoDistributeOperation : Nirvana.Core.Business.Operation
    {
        public PerformAutoDistributeOperation(ISession session) : base(session) { }

        public void Execute(Norvotor.Epm.Context.Context context, Guid sessionUid,string instance)
        {
            context.Logger.Write(Epm.Common.Enumerables.Logging.ELoggingLevel.Verbose, "STARTING autodistribute processing at {0}", DateTime.Now);
            using (Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters.QueryTableAdapter tu = new Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters.QueryTableAdapter(context.InstanceUrl, context.EpmConfigPath))
            {
                // The adapter is disposed when the call ends, and errors propagate to
                // AutoDistribute, which logs them and rethrows.
                tu.SP_PER_AutoDist_CreateRedistributions(sessionUid,instance);
            }
        }
    }
}
