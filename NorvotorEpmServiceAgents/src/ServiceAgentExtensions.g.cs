#pragma warning disable 1591

namespace Norvotor.Epm.ServiceAgents
{
    using System.CodeDom.Compiler;

    
    [GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
    public static class BtawServiceAgentExtensions
    {
        [GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
        public static Norvotor.Epm.ServiceAgents.Btaw.IBtawServiceAgent BtawServiceAgent(this CommonServiceLocator.IServiceLocator serviceLocator)
        {
            return serviceLocator.GetInstance<Norvotor.Epm.ServiceAgents.Btaw.IBtawServiceAgent>();
        }
    }
    
    [GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
    public static class ID2ServiceAgentExtensions
    {
        [GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
        public static Norvotor.Epm.ServiceAgents.ID2.IID2ServiceAgent ID2ServiceAgent(this CommonServiceLocator.IServiceLocator serviceLocator)
        {
            return serviceLocator.GetInstance<Norvotor.Epm.ServiceAgents.ID2.IID2ServiceAgent>();
        }
    }
    
    [GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
    public static class MSProServiceAgentExtensions
    {
        [GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
        public static Norvotor.Epm.ServiceAgents.MSPro.IMSProServiceAgent MSProServiceAgent(this CommonServiceLocator.IServiceLocator serviceLocator)
        {
            return serviceLocator.GetInstance<Norvotor.Epm.ServiceAgents.MSPro.IMSProServiceAgent>();
        }
    }
    
    [GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
    public static class ResourceAssignmentsServiceAgentExtensions
    {
        [GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
        public static Norvotor.Epm.ServiceAgents.ResourceAssignments.IResourceAssignmentsServiceAgent ResourceAssignmentsServiceAgent(this CommonServiceLocator.IServiceLocator serviceLocator)
        {
            return serviceLocator.GetInstance<Norvotor.Epm.ServiceAgents.ResourceAssignments.IResourceAssignmentsServiceAgent>();
        }
    }
    
    [GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
    public static class TacticalBudgetServiceAgentExtensions
    {
        [GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
        public static Norvotor.Epm.ServiceAgents.TacticalBudget.ITacticalBudgetServiceAgent TacticalBudgetServiceAgent(this CommonServiceLocator.IServiceLocator serviceLocator)
        {
            return serviceLocator.GetInstance<Norvotor.Epm.ServiceAgents.TacticalBudget.ITacticalBudgetServiceAgent>();
        }
    }
    
    [GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
    public static class UpdateMassHrIdsServiceAgentExtensions
    {
        [GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
        public static Norvotor.Epm.ServiceAgents.UpdateMassHrIds.IUpdateMassHrIdsServiceAgent UpdateMassHrIdsServiceAgent(this CommonServiceLocator.IServiceLocator serviceLocator)
        {
            return serviceLocator.GetInstance<Norvotor.Epm.ServiceAgents.UpdateMassHrIds.IUpdateMassHrIdsServiceAgent>();
        }
    }
}

#pragma warning restore 1591
