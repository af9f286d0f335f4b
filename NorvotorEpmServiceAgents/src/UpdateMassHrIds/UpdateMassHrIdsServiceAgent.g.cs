#pragma warning disable 1591

namespace Norvotor.Epm.ServiceAgents.UpdateMassHrIds
{
    using System.CodeDom.Compiler;
    
    
    /// <summary>
    /// UpdateMassHrIdsServiceAgent.
    /// </summary>
    [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
    [System.Diagnostics.DebuggerNonUserCode()]
    public class UpdateMassHrIdsServiceAgent : IUpdateMassHrIdsServiceAgent
    {
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static decimal UpdateProjectPlans(Norvotor.Epm.Context.Context context, bool performDetailedLogging, bool waitUntilPsiComplete)
        {

            using (Nirvana.Core.Common.Tracing.NewTraceInputs(new object[0]))
            {
                decimal returnValue = default(decimal);
                try
                {
                    returnValue = Norvotor.Epm.Business.UpdateMassHrIds.UpdateMassHrIdsFacade.UpdateProjectPlans(context, performDetailedLogging, waitUntilPsiComplete);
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
        /// UpdateProjectPlans
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="performDetailedLogging">Perform Detailed Logging</param>
        /// <param name="waitUntilPsiComplete">Wait Until Psi Complete</param>
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        decimal
            IUpdateMassHrIdsServiceAgent.UpdateProjectPlans(Norvotor.Epm.Context.Context context, bool performDetailedLogging, bool waitUntilPsiComplete)
        {
            return UpdateProjectPlans(context, performDetailedLogging, waitUntilPsiComplete);
        }

        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static void UpdateSingleResourceAccountInProject(string instanceUrl, string epmConfigPath, Norvotor.Epm.Business.Project.ProjectCustomFieldHelper projectCustomFieldHelper, System.Guid resourceUid, string newPersonnelNumber, string newResourceName)
        {

            using (Nirvana.Core.Common.Tracing.NewTraceInputs(new object[0]))
            {
                try
                {
                    Norvotor.Epm.Business.UpdateMassHrIds.UpdateMassHrIdsFacade.UpdateSingleResourceAccountInProject(instanceUrl, epmConfigPath, projectCustomFieldHelper, resourceUid, newPersonnelNumber, newResourceName);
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

        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        void IUpdateMassHrIdsServiceAgent.UpdateSingleResourceAccountInProject(string instanceUrl, string epmConfigPath, Norvotor.Epm.Business.Project.ProjectCustomFieldHelper projectCustomFieldHelper, System.Guid resourceUid, string newPersonnelNumber, string newResourceName)
        {
            UpdateSingleResourceAccountInProject(instanceUrl, epmConfigPath, projectCustomFieldHelper, resourceUid, newPersonnelNumber, newResourceName);
        }

        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static decimal UpdateResourceAccounts(Norvotor.Epm.Context.Context context, bool performDetailedLogging)
        {

            using (Nirvana.Core.Common.Tracing.NewTraceInputs(new object[0]))
            {
                decimal returnValue = default(decimal);
                try
                {
                    returnValue = Norvotor.Epm.Business.UpdateMassHrIds.UpdateMassHrIdsFacade.UpdateResourceAccounts(context, performDetailedLogging);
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
        /// UpdateResourceAccounts
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="performDetailedLogging">Perform Detailed Logging</param>
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        decimal
            IUpdateMassHrIdsServiceAgent.UpdateResourceAccounts(Norvotor.Epm.Context.Context context, bool performDetailedLogging)
        {
            return UpdateResourceAccounts(context, performDetailedLogging);
        }
    }
}

#pragma warning restore 1591
