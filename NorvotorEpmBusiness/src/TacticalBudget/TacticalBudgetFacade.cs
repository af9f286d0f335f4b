/*
 * Entry points for tactical budgets, each wrapped in a disposable trace scope built from its
 * inputs. Validation runs inside a Nirvana session and returns the same table with the rejected
 * rows removed or marked Deleted. Processing replaces the stored budgets in a new transaction
 * scope and calls SaveTacticalBudgets from inside it, so those writes join that scope.
 */
using System.Transactions;
using Nirvana.Core.Common;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Context;
using Norvotor.Epm.Common.Configuration;

namespace Norvotor.Epm.Business.TacticalBudget
{
    public static class TacticalBudgetFacade
    {
        /// <summary>
        /// Opens no transaction of its own; its row updates take part only in whatever ambient
        /// transaction the caller has.
        /// </summary>
        public static void SaveTacticalBudgets(Norvotor.Epm.Context.Context context, TacticalBudgetsDataTable dataTable)
        {
                using (Tracing.NewTraceInputs(context, dataTable))
                {
                    new SaveTacticalBudgetsOperation(context.InstanceUrl, context.EpmConfigPath).Execute(context,dataTable);
                }
        }

        public static TacticalBudgetsDataTable ValidateTacticalBudgets(Norvotor.Epm.Context.Context context, TacticalBudgetsDataTable dataTable)
        {
            using (Tracing.NewTraceInputs(context,dataTable))
            {
                // The session lasts only for the validation and is disposed when the method
                // returns the table.
                using (Nirvana.Core.Transactions.SessionManager.CreateSession())
                {
                    TacticalBudgetsDataTable validatedDataTable = new ValidateTacticalBudgetsOperation(context.InstanceUrl, context.EpmConfigPath).Execute(context,dataTable);
                    return validatedDataTable;
                }
            }
        }

        public static void ProcessTacticalBudgets(Norvotor.Epm.Context.Context context, TacticalBudgetsDataTable inputDataTable)
        {
            using (Tracing.NewTraceInputs(context,inputDataTable))
            {
                Instance instance = new Instance(context.InstanceUrl, context.EpmConfigPath);
                // TransactionScopeOption.RequiresNew starts a separate transaction even when the
                // caller has one, so the replacement commits or rolls back on its own. If an
                // exception comes before Complete, the delete and the inserts roll back together.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.RequiresNew, instance.InstanceTransactionTimeout))
                {
                    new ProcessTacticalBudgetsOperation(context.InstanceUrl, context.EpmConfigPath).Execute(context,inputDataTable);
                    scope.Complete();
                }
            }
        }
    }
}
