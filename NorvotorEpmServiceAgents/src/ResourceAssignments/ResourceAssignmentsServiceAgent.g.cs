#pragma warning disable 1591

namespace Norvotor.Epm.ServiceAgents.ResourceAssignments
{
    using System.CodeDom.Compiler;
    
    
    /// <summary>
    /// ResourceAssignmentsServiceAgent.
    /// </summary>
    [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
    [System.Diagnostics.DebuggerNonUserCode()]
    public class ResourceAssignmentsServiceAgent : IResourceAssignmentsServiceAgent
    {
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable ValidateResourceAssignmentsConstraints(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable dataTable)
        {

            using (Nirvana.Core.Common.Tracing.NewTraceInputs(new object[0]))
            {
                Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable returnValue = null;
                try
                {
                    returnValue = Norvotor.Epm.Business.ResourceAssignments.ResourceAssignmentsFacade.ValidateResourceAssignmentsConstraints(context, dataTable.Copy() as Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable);
                }
                catch (System.Security.SecurityException ex)
                {
                    throw new Nirvana.Core.Security.AuthorizationException(ex.Message);
                }
                catch (Nirvana.Core.Business.BusinessException ex)
                {
                    throw ex;
                }
                catch (System.Exception ex)
                {
                    Nirvana.Core.Common.MessageContext messageContext = Nirvana.Core.Common.ExceptionHandler.ExceptionToMessageContext(ex);
                    throw new Nirvana.Core.Business.BusinessException(messageContext);
                }

                return returnValue;
            }
        }

        /// <summary>
        /// ValidateResourceAssignmentsConstraints
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="dataTable">DataTable</param>
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable
            IResourceAssignmentsServiceAgent.ValidateResourceAssignmentsConstraints(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable dataTable)
        {
            return ValidateResourceAssignmentsConstraints(context, dataTable);
        }

        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static void UpdateProjectServer(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable dataTable)
        {

            using (Nirvana.Core.Common.Tracing.NewTraceInputs(new object[0]))
            {
                try
                {
                    Norvotor.Epm.Business.ResourceAssignments.ResourceAssignmentsFacade.UpdateProjectServer(context, dataTable.Copy() as Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable);
                }
                catch (System.Security.SecurityException ex)
                {
                    throw new Nirvana.Core.Security.AuthorizationException(ex.Message);
                }
                catch (Nirvana.Core.Business.BusinessException ex)
                {
                    throw ex;
                }
                catch (System.Exception ex)
                {
                    Nirvana.Core.Common.MessageContext messageContext = Nirvana.Core.Common.ExceptionHandler.ExceptionToMessageContext(ex);
                    throw new Nirvana.Core.Business.BusinessException(messageContext);
                }
            }
        }


        /// <summary>
        /// UpdateProjectServer
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="dataTable">DataTable</param>
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        void
            IResourceAssignmentsServiceAgent.UpdateProjectServer(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable dataTable)
        {
            UpdateProjectServer(context, dataTable);
        }

        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable ProcessResourceAssignments(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable inputDataTable)
        {

            using (Nirvana.Core.Common.Tracing.NewTraceInputs(new object[0]))
            {
                Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable returnValue = null;
                try
                {
                    returnValue = Norvotor.Epm.Business.ResourceAssignments.ResourceAssignmentsFacade.ProcessResourceAssignments(context, inputDataTable.Copy() as Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable);
                }
                catch (System.Security.SecurityException ex)
                {
                    throw new Nirvana.Core.Security.AuthorizationException(ex.Message);
                }
                catch (Nirvana.Core.Business.BusinessException ex)
                {
                    throw ex;
                }
                catch (System.Exception ex)
                {
                    Nirvana.Core.Common.MessageContext messageContext = Nirvana.Core.Common.ExceptionHandler.ExceptionToMessageContext(ex);
                    throw new Nirvana.Core.Business.BusinessException(messageContext);
                }

                return returnValue;
            }
        }


        /// <summary>
        /// ProcessResourceAssignments
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="inputDataTable">InputDataTable</param>
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable
            IResourceAssignmentsServiceAgent.ProcessResourceAssignments(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable inputDataTable)
        {
            return ProcessResourceAssignments(context, inputDataTable);
        }

        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static void SaveResourceAssignments(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable dataTable)
        {

            using (Nirvana.Core.Common.Tracing.NewTraceInputs(new object[0]))
            {
                try
                {
                    Norvotor.Epm.Business.ResourceAssignments.ResourceAssignmentsFacade.SaveResourceAssignments(context, dataTable.Copy() as Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable);
                }
                catch (System.Security.SecurityException ex)
                {
                    throw new Nirvana.Core.Security.AuthorizationException(ex.Message);
                }
                catch (Nirvana.Core.Business.BusinessException ex)
                {
                    throw ex;
                }
                catch (System.Exception ex)
                {
                    Nirvana.Core.Common.MessageContext messageContext = Nirvana.Core.Common.ExceptionHandler.ExceptionToMessageContext(ex);
                    throw new Nirvana.Core.Business.BusinessException(messageContext);
                }
            }
        }


        /// <summary>
        /// SaveResourceAssignments
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="dataTable">DataTable</param>
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        void
            IResourceAssignmentsServiceAgent.SaveResourceAssignments(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.ResourceAssignmentsDataTable dataTable)
        {
            SaveResourceAssignments(context, dataTable);
        }
    }
}

#pragma warning restore 1591
