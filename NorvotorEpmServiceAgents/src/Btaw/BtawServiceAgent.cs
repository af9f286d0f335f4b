using Norvotor.Epm.Business.Btaw;
using Norvotor.Epm.BusinessEntities.Btaw;
using Norvotor.Epm.BusinessEntities;
using Nirvana.Core.Business;
using Nirvana.Core.Common;
using Nirvana.Core.Security;
using System;
using System.Diagnostics;
using System.Security;

namespace Norvotor.Epm.ServiceAgents.Btaw
{
    [DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
    public class BtawServiceAgent : IBtawServiceAgent
    {
        [System.CodeDom.Compiler.GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static Norvotor.Epm.BusinessEntities.BtawFlags.Results DoObsBudgetCodeChecks(
            string                              instanceUrl, 
            string                              epmConfigPath, 
            Norvotor.Epm.BusinessEntities.BtawFlags.BudgetCodeChecks     bcChecks, 
            Norvotor.Epm.BusinessEntities.BtawFlags.ObsChecks            obsChecks, 
            string                              oldBc, 
            string                              oldObs, 
            string                              newBc, 
            string                              newObs, 
            System.Nullable<System.Guid>        projectId, 
            System.Nullable<System.Guid>        taskUid
        )
        {
            using (Tracing.NewTraceInputs()) {
                Norvotor.Epm.BusinessEntities.BtawFlags.Results returnValue = default(Norvotor.Epm.BusinessEntities.BtawFlags.Results);
                try {
                    returnValue = BtawFacade.DoObsBudgetCodeChecks(instanceUrl, epmConfigPath, bcChecks, obsChecks, oldBc, oldObs, newBc, newObs, projectId, taskUid);
                } catch (SecurityException ex) {
                    throw new AuthorizationException(ex.Message);
                } catch (BusinessException) {
                    throw;
                } catch (Exception ex) {
                    MessageContext messageContext;
                    messageContext = ExceptionHandler.ExceptionToMessageContext(ex);
                    throw new BusinessException(messageContext);
                }
                return returnValue;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        Norvotor.Epm.BusinessEntities.BtawFlags.Results IBtawServiceAgent.DoObsBudgetCodeChecks(
            string                              instanceUrl, 
            string                              epmConfigPath, 
            Norvotor.Epm.BusinessEntities.BtawFlags.BudgetCodeChecks     bcChecks, 
            Norvotor.Epm.BusinessEntities.BtawFlags.ObsChecks            obsChecks, 
            string                              oldBc, 
            string                              oldObs, 
            string                              newBc, 
            string                              newObs, 
            System.Nullable<System.Guid>        projectId, 
            System.Nullable<System.Guid>        taskUid
        )
        {
            return BtawServiceAgent.DoObsBudgetCodeChecks(instanceUrl, epmConfigPath, bcChecks, obsChecks, oldBc, oldObs, newBc, newObs, projectId, taskUid);
        }

        [System.CodeDom.Compiler.GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static string GetObsReorg(string instanceUrl, string epmConfigPath, string existingObs, string newObs)
        {
            using (Tracing.NewTraceInputs()) {
                string returnValue = default(string);
                try {
                    returnValue = BtawFacade.GetObsReorg(instanceUrl, epmConfigPath, existingObs, newObs);
                } catch (SecurityException ex) {
                    throw new AuthorizationException(ex.Message);
                } catch (BusinessException) {
                    throw;
                } catch (Exception ex) {
                    MessageContext messageContext;
                    messageContext = ExceptionHandler.ExceptionToMessageContext(ex);
                    throw new BusinessException(messageContext);
                }
                return returnValue;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        string IBtawServiceAgent.GetObsReorg(string instanceUrl, string epmConfigPath, string existingObs, string newObs)
        {
            return BtawServiceAgent.GetObsReorg(instanceUrl, epmConfigPath, existingObs, newObs);
        }

        [System.CodeDom.Compiler.GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static Norvotor.Epm.BusinessEntities.Btaw.ActualWorkOnTask GetTsActualWorkOnTaskOperation(string instanceUrl, string epmConfigPath, System.Nullable<System.Guid> projectUid, System.Nullable<System.Guid> taskUid)
        {
            using (Tracing.NewTraceInputs()) {
                Norvotor.Epm.BusinessEntities.Btaw.ActualWorkOnTask returnValue = default(Norvotor.Epm.BusinessEntities.Btaw.ActualWorkOnTask);
                try {
                    returnValue = BtawFacade.GetTsActualWorkOnTaskOperation(instanceUrl, epmConfigPath, projectUid, taskUid);
                } catch (SecurityException ex) {
                    throw new AuthorizationException(ex.Message);
                } catch (BusinessException) {
                    throw;
                } catch (Exception ex) {
                    MessageContext messageContext;
                    messageContext = ExceptionHandler.ExceptionToMessageContext(ex);
                    throw new BusinessException(messageContext);
                }
                return returnValue;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        Norvotor.Epm.BusinessEntities.Btaw.ActualWorkOnTask IBtawServiceAgent.GetTsActualWorkOnTaskOperation(string instanceUrl, string epmConfigPath, System.Nullable<System.Guid> projectUid, System.Nullable<System.Guid> taskUid)
        {
            return BtawServiceAgent.GetTsActualWorkOnTaskOperation(instanceUrl, epmConfigPath, projectUid, taskUid);
        }
    }
}
