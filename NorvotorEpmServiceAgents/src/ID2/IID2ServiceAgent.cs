namespace Norvotor.Epm.ServiceAgents.ID2
{
    using Nirvana.Core.Business;
    using Nirvana.Core.Common;
    using Nirvana.Core.Security;
    
    
    [System.CodeDom.Compiler.GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
    public interface IID2ServiceAgent
    {
        void MainProcess(Norvotor.Epm.Context.Context _context, string userFileName, string roleFileName, string domainReorg, string application, string pillar);

        void Save(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.ID2.UsersDataTable userDataSet, Norvotor.Epm.Entities.ID2.RolesDataTable roleDataSet);
    }
}
