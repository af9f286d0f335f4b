using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.General;
using static Nirvana.Core.Common.Tracing;
using Nirvana.Core.Transactions;
using System.Security.Permissions;

namespace Norvotor.Epm.Business.General
{
    /// <summary>
    /// Helps to retrieve details from General Module
    /// </summary>
    public static class GeneralFacade
    {
        /// <summary>
        /// Gets the parameters required modules.
        /// </summary>
        /// <returns></returns>
        public static ParametersDataTable GetParameters(string instanceUrl, string epmConfigPath)
        {
            // The trace scope opens before the session and is disposed after it, following the
            // nesting of the using blocks.
            using (NewTraceInputs())
            using (ISession session = SessionManager.CreateSession())
            {
                // Reads run inside a session but without a transaction.
                ParametersDataTable result = new GetParametersOperation(instanceUrl,epmConfigPath).Execute();
                return result;
            }
        }

        /// <summary>
        /// Gets the modules.
        /// </summary>
        /// <returns></returns>
        public static ModulesDataTable GetModules(string instanceUrl, string epmConfigPath)
        {
            using (NewTraceInputs())
            using (ISession session = SessionManager.CreateSession())
            {
                ModulesDataTable result = new GetModulesOperation(instanceUrl,epmConfigPath).Execute();
                return result;
            }
        }

        /// <summary>
        /// Updates the configuration details in the database.
        /// </summary>
        /// <param name="table">The details to update</param>
        public static void SaveConfiguration(string instanceUrl, string epmConfigPath, Context.Context context, ConfigurationDataTable table)
        {
            // The context argument is neither traced nor passed on; only the table is.
            using (NewTraceInputs(table))
            using (ISession session = SessionManager.CreateSession())
            {
                using (ITransaction transaction = session.CreateTransaction())
                {
                    new SaveConfigurationOperation(instanceUrl,epmConfigPath).Execute(table);
                    // Commit is reached only if the operation returns. An exception leaves the
                    // block with the transaction uncommitted.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets the error message by error code and LCID.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="LCID">The LCID.</param>
        /// <returns>Returns the error message</returns>
        public static ErrorMessageRow GetErrorMessageByErrorCodeAndLCID(string instanceUrl, string epmConfigPath, int errorCode, int LCID)
        {
            // Only the error code and LCID are passed to the trace scope.
            using (NewTraceInputs(errorCode, LCID))
            using (ISession session = SessionManager.CreateSession())
            {
                var result = new GetErrorMessageByErrorCodeAndLCIDOperation(instanceUrl,epmConfigPath).Execute(errorCode, LCID);
                return result;
            }
        }

        /// <summary>
        /// Gets the configuration by module.
        /// </summary>
        /// <param name="moduleName">Name of the module.</param>
        /// <returns></returns>
        public static ConfigurationDataTable GetConfigurationByModule(string instanceUrl, string epmConfigPath, string moduleName)
        {
            // Unlike the other members, this runs without a trace scope or a session.
            ConfigurationDataTable result = new GetConfigurationByModuleOperation(instanceUrl,epmConfigPath).Execute(moduleName);
            return result;
        }

        /// <summary>
        /// Gets the configuration list.
        /// </summary>
        /// <returns>Returns Configuration List Data Table.</returns>
        [PrincipalPermission(SecurityAction.Demand, Role = "")]
        public static ConfigurationListDataTable GetConfigurationList(string instanceUrl, string epmConfigPath)
        {
            using (NewTraceInputs())
            using (ISession session = SessionManager.CreateSession())
            {
                ConfigurationListDataTable result = new GetConfigurationListOperation(instanceUrl,epmConfigPath).Execute();
                return result;
            }
        }

        /// <summary>
        /// Gets the configuration by module ID and parameter ID.
        /// </summary>
        /// <param name="moduleID">The module ID.</param>
        /// <param name="parameterID">The parameter ID.</param>
        /// <returns></returns>
        public static ConfigurationDataTable GetConfigurationByModuleIDAndParameterID(string instanceUrl, string epmConfigPath, decimal moduleID, decimal parameterID)
        {
            using (NewTraceInputs(moduleID, parameterID))
            using (ISession session = SessionManager.CreateSession())
            {
                ConfigurationDataTable result = new GetConfigurationByModuleIDAndParameterIDOperation(instanceUrl,epmConfigPath).Execute(moduleID, parameterID);
                return result;
            }
        }

        /// <summary>
        /// Saves the POF date.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="table">The table.</param>
        [PrincipalPermission(SecurityAction.Demand, Role = "")]
        public static void SavePOFDate(string instanceUrl, string epmConfigPath, Context.Context context, ConfigurationDataTable table)
        {
            // Both the context and the table are passed to the trace scope here.
            using (NewTraceInputs(context, table))
            using (ISession session = SessionManager.CreateSession())
            {
                using (ITransaction transaction = session.CreateTransaction())
                {
                    new SavePOFDateOperation(instanceUrl,epmConfigPath).Execute(context, table);
                    // Commit is reached only if the operation returns without throwing.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Updates the configuration details in the database.
        /// </summary>
        /// <param name="table">The details to update</param>
        [PrincipalPermission(SecurityAction.Demand, Role = "")]
        public static void SaveConfiguration(string instanceUrl, string epmConfigPath, ConfigurationDataTable table)
        {
            using (NewTraceInputs(table))
            using (ISession session = SessionManager.CreateSession())
            {
                using (ITransaction transaction = session.CreateTransaction())
                {
                    new SaveConfigurationOperation(instanceUrl,epmConfigPath).Execute(table);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Deletes the configuration.
        /// </summary>
        /// <param name="moduleID">The module ID.</param>
        /// <param name="parameterID">The parameter ID.</param>
        [PrincipalPermission(SecurityAction.Demand, Role = "")]
        public static void DeleteConfiguration(string instanceUrl, string epmConfigPath, decimal moduleID, decimal parameterID)
        {
            using (NewTraceInputs(moduleID, parameterID))
            using (ISession session = SessionManager.CreateSession())
            {
                using (ITransaction transaction = session.CreateTransaction())
                {
                    // The delete is committed only if the operation returns without throwing.
                    new DeleteConfigurationOperation(instanceUrl,epmConfigPath).Execute(moduleID, parameterID);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets the configuration list by search criteria.
        /// </summary>
        /// <param name="moduleId">The module id.</param>
        /// <param name="parameterId">The parameter id.</param>
        /// <returns>Returns ConfigurationListDataTable.</returns>
        [PrincipalPermission(SecurityAction.Demand, Role = "")]
        public static ConfigurationListDataTable GetConfigurationListBySearchCriteria(string instanceUrl, string epmConfigPath, decimal moduleId, decimal parameterId)
        {
            using (NewTraceInputs(moduleId, parameterId))
            using (ISession session = SessionManager.CreateSession())
            {
                ConfigurationListDataTable result = new GetConfigurationListBySearchCriteriaOperation(instanceUrl,epmConfigPath).Execute(moduleId, parameterId);
                return result;
            }
        }

        /// <summary>
        /// Gets the parameter by parameter id.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <returns></returns>
        [PrincipalPermission(SecurityAction.Demand, Role = "")]
        public static ParametersDataTable GetParameterByParameterId(string instanceUrl, string epmConfigPath, decimal parameterId)
        {
            using (NewTraceInputs(parameterId))
            using (ISession session = SessionManager.CreateSession())
            {
                ParametersDataTable result = new GetParameterByParameterIdOperation(instanceUrl,epmConfigPath).Execute(parameterId);
                return result;
            }
        }

        /// <summary>
        /// Saves the parameter.
        /// </summary>
        /// <param name="parameterDataTable">The parameter Data Table.</param>
        [PrincipalPermission(SecurityAction.Demand, Role = "")]
        public static void SaveParameter(string instanceUrl, string epmConfigPath, ParametersDataTable parameterDataTable)
        {
            using (NewTraceInputs(parameterDataTable))
            using (ISession session = SessionManager.CreateSession())
            {
                using (ITransaction transaction = session.CreateTransaction())
                {
                    new SaveParameterOperation(instanceUrl,epmConfigPath).Execute(parameterDataTable);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Deletes the parameter.
        /// </summary>
        /// <param name="parameterID">The parameter ID.</param>
        [PrincipalPermission(SecurityAction.Demand, Role = "")]
        public static void DeleteParameter(string instanceUrl, string epmConfigPath, decimal parameterID)
        {
            using (NewTraceInputs(parameterID))
            using (ISession session = SessionManager.CreateSession())
            {
                // The configuration check and the delete run in one transaction, so a
                // BusinessException from the check leaves nothing committed.
                using (ITransaction transaction = session.CreateTransaction())
                {
                    new DeleteParameterOperation(instanceUrl,epmConfigPath).Execute(parameterID);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Validates the user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        [PrincipalPermission(SecurityAction.Demand, Role = "")]
        public static bool ValidateUser(string instanceUrl, string epmConfigPath, string userName, string password)
        {
            // Only the user name is passed to the trace scope; the password is not.
            using (NewTraceInputs(userName))
            using (ISession session = SessionManager.CreateSession())
            {
                // Reads inside a session without opening a transaction, like the other lookups.
                bool result = new ValidateUserOperation(instanceUrl,epmConfigPath).Execute(userName, password);
                return result;
            }
        }
    }
}
