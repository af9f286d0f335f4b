namespace Norvotor.Epm.ServiceAgents.TacticalBudget
{
    using Nirvana.Core.Business;
    using Nirvana.Core.Common;
    using Nirvana.Core.Security;
    
    
    [System.CodeDom.Compiler.GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
    public interface ITacticalBudgetServiceAgent
    {
        void SaveTacticalBudgets(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.TacticalBudgetsDataTable dataTableSet);

        Norvotor.Epm.Entities.MisNORVOTOR.TacticalBudgetsDataTable ValidateTacticalBudgets(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.TacticalBudgetsDataTable dataTableSet);
    }
}
