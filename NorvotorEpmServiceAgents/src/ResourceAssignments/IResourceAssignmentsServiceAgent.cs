namespace Norvotor.Epm.ServiceAgents.ResourceAssignments
{
    using Nirvana.Core.Business;
    using Nirvana.Core.Common;
    using Nirvana.Core.Security;
    
    
    [System.CodeDom.Compiler.GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
    public interface IResourceAssignmentsServiceAgent
    {
        Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable ValidateResourceAssignmentsConstraints(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable dataTableSet);

        void UpdateProjectServer(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable dataTableSet);

        Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable ProcessResourceAssignments(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable inputDataTableSet);

        void SaveResourceAssignments(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable dataTableSet);
    }
}
