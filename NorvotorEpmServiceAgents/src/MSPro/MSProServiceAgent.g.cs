#pragma warning disable 1591

namespace Norvotor.Epm.ServiceAgents.MSPro
{
    using System.CodeDom.Compiler;
    
    
    /// <summary>
    /// MSProServiceAgent.
    /// </summary>
    [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
    [System.Diagnostics.DebuggerNonUserCode()]
    public class MSProServiceAgent : IMSProServiceAgent
    {
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static Norvotor.Epm.Entities.MSPro.RibbonTabDataTable GetAllRibbonTabsByLcId(string instanceUrl, string epmConfigPath, decimal lcId)
        {

            using (Nirvana.Core.Common.Tracing.NewTraceInputs(new object[0]))
            {
                Norvotor.Epm.Entities.MSPro.RibbonTabDataTable returnValue = null;
                try
                {
                    returnValue = Norvotor.Epm.Business.MSPro.MSProFacade.GetAllRibbonTabsByLcId(instanceUrl, epmConfigPath, lcId);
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
        /// GetAllRibbonTabsByLcId
        /// </summary>
        /// <param name="instanceUrl">Instance Url</param>
        /// <param name="epmConfigPath">Epm Config Path</param>
        /// <param name="lcId">Lc Id</param>
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        Norvotor.Epm.Entities.MSPro.RibbonTabDataTable
            IMSProServiceAgent.GetAllRibbonTabsByLcId(string instanceUrl, string epmConfigPath, decimal lcId)
        {
            return GetAllRibbonTabsByLcId(instanceUrl, epmConfigPath, lcId);
        }

        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static Norvotor.Epm.Entities.MSPro.RibbonGroupDataTable GetGroupsByRibbonIdAndLcId(string instanceUrl, string epmConfigPath, string ribbonId, decimal lcId)
        {

            using (Nirvana.Core.Common.Tracing.NewTraceInputs(new object[0]))
            {
                Norvotor.Epm.Entities.MSPro.RibbonGroupDataTable returnValue = null;
                try
                {
                    returnValue = Norvotor.Epm.Business.MSPro.MSProFacade.GetGroupsByRibbonIdAndLcId(instanceUrl, epmConfigPath, ribbonId, lcId);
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
        /// GetGroupsByRibbonIdAndLcId
        /// </summary>
        /// <param name="instanceUrl">Instance Url</param>
        /// <param name="epmConfigPath">Epm Config Path</param>
        /// <param name="ribbonId">Ribbon Id</param>
        /// <param name="lcId">Lc Id</param>
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        Norvotor.Epm.Entities.MSPro.RibbonGroupDataTable
            IMSProServiceAgent.GetGroupsByRibbonIdAndLcId(string instanceUrl, string epmConfigPath, string ribbonId, decimal lcId)
        {
            return GetGroupsByRibbonIdAndLcId(instanceUrl, epmConfigPath, ribbonId, lcId);
        }

        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static Norvotor.Epm.Entities.MSPro.RibbonButtonDataTable GetButtonsByRibbonIdGroupIdAndLcId(string instanceUrl, string epmConfigPath, string ribbonId, string groupId, decimal lcId)
        {

            using (Nirvana.Core.Common.Tracing.NewTraceInputs(new object[0]))
            {
                Norvotor.Epm.Entities.MSPro.RibbonButtonDataTable returnValue = null;
                try
                {
                    returnValue = Norvotor.Epm.Business.MSPro.MSProFacade.GetButtonsByRibbonIdGroupIdAndLcId(instanceUrl, epmConfigPath, ribbonId, groupId, lcId);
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
        /// GetButtonsByRibbonIdGroupIdAndLcId
        /// </summary>
        /// <param name="instanceUrl">Instance Url</param>
        /// <param name="epmConfigPath">Epm Config Path</param>
        /// <param name="ribbonId">Ribbon Id</param>
        /// <param name="groupId">Group Id</param>
        /// <param name="lcId">Lc Id</param>
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        Norvotor.Epm.Entities.MSPro.RibbonButtonDataTable
            IMSProServiceAgent.GetButtonsByRibbonIdGroupIdAndLcId(string instanceUrl, string epmConfigPath, string ribbonId, string groupId, decimal lcId)
        {
            return GetButtonsByRibbonIdGroupIdAndLcId(instanceUrl, epmConfigPath, ribbonId, groupId, lcId);
        }

        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static Norvotor.Epm.Entities.MSPro.AdminMessagesDataTable GetAdminMessagesByLcId(string instanceUrl, string epmConfigPath, decimal lcId)
        {

            using (Nirvana.Core.Common.Tracing.NewTraceInputs(new object[0]))
            {
                Norvotor.Epm.Entities.MSPro.AdminMessagesDataTable returnValue = null;
                try
                {
                    returnValue = Norvotor.Epm.Business.MSPro.MSProFacade.GetAdminMessagesByLcId(instanceUrl, epmConfigPath, lcId);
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
        /// GetAdminMessagesByLcId
        /// </summary>
        /// <param name="instanceUrl">Instance Url</param>
        /// <param name="epmConfigPath">Epm Config Path</param>
        /// <param name="lcId">Lc Id</param>
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        Norvotor.Epm.Entities.MSPro.AdminMessagesDataTable
            IMSProServiceAgent.GetAdminMessagesByLcId(string instanceUrl, string epmConfigPath, decimal lcId)
        {
            return GetAdminMessagesByLcId(instanceUrl, epmConfigPath, lcId);
        }
    }
}

#pragma warning restore 1591
