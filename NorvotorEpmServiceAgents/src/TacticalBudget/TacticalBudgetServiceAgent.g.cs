#pragma warning disable 1591

namespace Norvotor.Epm.ServiceAgents.TacticalBudget
{
    using System.CodeDom.Compiler;
    
    
    /// <summary>
    /// TacticalBudgetServiceAgent.
    /// </summary>
    [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
    [System.Diagnostics.DebuggerNonUserCode()]
    public class TacticalBudgetServiceAgent : ITacticalBudgetServiceAgent
    {
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static void SaveTacticalBudgets(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.TacticalBudgetsDataTable dataTable)
        {

            using (Nirvana.Core.Common.Tracing.NewTraceInputs(new object[0]))
            {
                try
                {
                    Norvotor.Epm.Business.TacticalBudget.TacticalBudgetFacade.SaveTacticalBudgets(context, dataTable.Copy() as Norvotor.Epm.Entities.MisNORVOTOR.TacticalBudgetsDataTable);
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
        /// SaveTacticalBudgets
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="dataTable">DataTable</param>
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        void
            ITacticalBudgetServiceAgent.SaveTacticalBudgets(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.TacticalBudgetsDataTable dataTable)
        {
            SaveTacticalBudgets(context, dataTable);
        }

        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static Norvotor.Epm.Entities.MisNORVOTOR.TacticalBudgetsDataTable ValidateTacticalBudgets(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.TacticalBudgetsDataTable dataTable)
        {

            using (Nirvana.Core.Common.Tracing.NewTraceInputs(new object[0]))
            {
                Norvotor.Epm.Entities.MisNORVOTOR.TacticalBudgetsDataTable returnValue = null;
                try
                {
                    returnValue = Norvotor.Epm.Business.TacticalBudget.TacticalBudgetFacade.ValidateTacticalBudgets(context, dataTable.Copy() as Norvotor.Epm.Entities.MisNORVOTOR.TacticalBudgetsDataTable);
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
        /// ValidateTacticalBudgets
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="dataTable">DataTable</param>
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        Norvotor.Epm.Entities.MisNORVOTOR.TacticalBudgetsDataTable
            ITacticalBudgetServiceAgent.ValidateTacticalBudgets(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.MisNORVOTOR.TacticalBudgetsDataTable dataTable)
        {
            return ValidateTacticalBudgets(context, dataTable);
        }
    }
}

#pragma warning restore 1591
