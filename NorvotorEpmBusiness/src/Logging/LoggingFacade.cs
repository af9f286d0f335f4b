/*
 * Public entry point for the logging operations. Each method opens a trace scope over its inputs,
 * creates a session, and builds TransactionOptions whose timeout comes from the Instance
 * configuration. It then runs one operation inside a TransactionScope created with Suppress.
 * Because Suppress runs the work outside any ambient transaction, a log write is not rolled back
 * with a caller's surrounding transaction. CreateLogRequest returns the request ID that
 * CreateLogParameters, CreateLogDetail, FinalizeLoggingRequest and the Get-by-ID methods take as
 * input.
 */
namespace Norvotor.Epm.Business.Logging
{
    using System;
    using System.Collections.Generic;
    using System.Transactions;

    using Norvotor.Epm.Common.Configuration;
    using Norvotor.Epm.Entities.LogData;
    using Norvotor.Epm.Entities.Logging;

    using Nirvana.Core.Common;
    using Nirvana.Core.Transactions;

    public static class LoggingFacade
    {
        /// <summary>
        /// Returns the whole request list; the trace scope gets no inputs because the method has
        /// none besides the connection settings.
        /// </summary>
        public static LogRequestListDataTable GetLogRequestList(string instanceUrl, string epmConfigPath)
        {
            // The trace, session and transaction scopes nest in this order, so they are disposed
            // in reverse order when the method returns or throws.
            using (Tracing.NewTraceInputs())
            {
                using (SessionManager.CreateSession())
                {
                    TransactionOptions transactionOptions = new TransactionOptions();
                    // A new Instance is built from the instance URL and config path on every call,
                    // only to supply the timeout.
                    transactionOptions.Timeout = new Instance(instanceUrl, epmConfigPath).InstanceTransactionTimeout;

                    // Suppress keeps the read out of any ambient transaction, and the timeout
                    // option applies to this scope.
                    using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress,
                                                                                    transactionOptions))
                    {
                        LogRequestListDataTable result = new GetLogRequestListOperation(instanceUrl, epmConfigPath).Execute();
                        // Complete runs only after Execute returns. If Execute throws, Complete is
                        // skipped and the using blocks dispose the scope, the session and the
                        // trace.
                        transactionScope.Complete();
                        return result;
                    }
                }
            }
        }

        /// <summary>
        /// Reads one request record. GetLogRequestById throws BusinessException unless exactly one
        /// row matches, and that exception leaves this method after the scopes have been disposed.
        /// </summary>
        public static LogRequestDataTable GetLogRequestById(string instanceUrl, string epmConfigPath, decimal requestId)
        {
            using (Tracing.NewTraceInputs(requestId))
            {
                using (SessionManager.CreateSession())
                {
                    TransactionOptions transactionOptions = new TransactionOptions();
                    transactionOptions.Timeout = new Instance(instanceUrl, epmConfigPath).InstanceTransactionTimeout;

                    using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress,
                                                                                    transactionOptions))
                    {
                        LogRequestDataTable result = new GetLogRequestById(instanceUrl, epmConfigPath).Execute(requestId);
                        transactionScope.Complete();
                        return result;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the detail lines logged under one request ID, using the same trace, session and
        /// suppressed-scope pattern.
        /// </summary>
        public static LogDetailDataTable GetLogDetailListByRequestId(string instanceUrl, string epmConfigPath, decimal requestId)
        {
            using (Tracing.NewTraceInputs(requestId))
            {
                using (SessionManager.CreateSession())
                {
                    TransactionOptions transactionOptions = new TransactionOptions();
                    transactionOptions.Timeout = new Instance(instanceUrl, epmConfigPath).InstanceTransactionTimeout;

                    using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress,
                                                                                    transactionOptions))
                    {
                        LogDetailDataTable result = new GetLogDetailListByRequestId(instanceUrl, epmConfigPath).Execute(requestId);
                        transactionScope.Complete();
                        return result;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the parameters that CreateLogParameters stored for a request ID.
        /// </summary>
        public static LogParameterDataTable GetLogParameterListByRequestId(string instanceUrl, string epmConfigPath, decimal requestId)
        {
            using (Tracing.NewTraceInputs(requestId))
            {
                using (SessionManager.CreateSession())
                {
                    TransactionOptions transactionOptions = new TransactionOptions();
                    transactionOptions.Timeout = new Instance(instanceUrl, epmConfigPath).InstanceTransactionTimeout;

                    using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress,
                                                                                    transactionOptions))
                    {
                        LogParameterDataTable result = new GetLogParameterListByRequestId(instanceUrl, epmConfigPath).Execute(requestId);
                        transactionScope.Complete();
                        return result;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a new request record and returns its ID, which the other logging methods take as
        /// requestID.
        /// </summary>
        public static decimal CreateLogRequest(string instanceUrl, string epmConfigPath, int moduleID, string instance, DateTime startDate)
        {
            using (Tracing.NewTraceInputs(moduleID, instance, startDate))
            {
                using (SessionManager.CreateSession())
                {
                    TransactionOptions transactionOptions = new TransactionOptions();
                    transactionOptions.Timeout = new Instance(instanceUrl, epmConfigPath).InstanceTransactionTimeout;

                    using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress,
                                                                                    transactionOptions))
                    {
                        // The insert runs with the scope suppressed, so the new ID stays valid
                        // even if the caller's own transaction later rolls back.
                        decimal result = new CreateLogRequestOperation(instanceUrl, epmConfigPath).Execute(moduleID, instance, startDate);
                        transactionScope.Complete();
                        return result;
                    }
                }
            }
        }

        /// <summary>
        /// Writes one row per dictionary entry for an existing request; the whole dictionary is
        /// also passed to the trace inputs.
        /// </summary>
        public static void CreateLogParameters(string instanceUrl, string epmConfigPath, Dictionary<string, object> batchParameters, decimal requestID)
        {
            using (Tracing.NewTraceInputs(batchParameters, requestID))
            {
                using (SessionManager.CreateSession())
                {
                    TransactionOptions transactionOptions = new TransactionOptions();
                    transactionOptions.Timeout = new Instance(instanceUrl, epmConfigPath).InstanceTransactionTimeout;

                    using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress,
                                                                                    transactionOptions))
                    {
                        new CreateLogParametersOperation(instanceUrl, epmConfigPath).Execute(batchParameters, requestID);
                        transactionScope.Complete();
                    }
                }
            }
        }

        /// <summary>
        /// Appends one log line to a request; the Message is traced along with the ID, the time
        /// stamp and the level.
        /// </summary>
        public static void CreateLogDetail(string instanceUrl, string epmConfigPath, decimal requestID, DateTime timeStamp, int loggingLevel, string Message)
        {
            using (Tracing.NewTraceInputs(requestID, timeStamp, loggingLevel, Message))
            {
                using (SessionManager.CreateSession())
                {
                    TransactionOptions transactionOptions = new TransactionOptions();
                    transactionOptions.Timeout = new Instance(instanceUrl, epmConfigPath).InstanceTransactionTimeout;

                    using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress,
                                                                                    transactionOptions))
                    {
                        // No value is returned, so a failure shows up only as an exception from
                        // Execute, which skips Complete.
                        new CreateLogDetailOperation(instanceUrl, epmConfigPath).Execute(requestID, timeStamp, loggingLevel, Message);
                        transactionScope.Complete();
                    }
                }
            }
        }

        /// <summary>
        /// Closes a request with its end time, status and entry counts. Only the ID, end time,
        /// status code and status message go to the trace, not the four counts.
        /// </summary>
        public static void FinalizeLoggingRequest(string instanceUrl, string epmConfigPath, decimal requestID, DateTime end, int statusCode, string statusMessage, int informationals, int warnings, int errors, int criticals)
        {
            using (Tracing.NewTraceInputs(requestID, end, statusCode, statusMessage))
            {
                using (SessionManager.CreateSession())
                {
                    TransactionOptions transactionOptions = new TransactionOptions();
                    transactionOptions.Timeout = new Instance(instanceUrl, epmConfigPath).InstanceTransactionTimeout;

                    using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress,
                                                                                    transactionOptions))
                    {
                        new FinalizeLoggingRequestOperation(instanceUrl, epmConfigPath).Execute(requestID, end, statusCode, statusMessage, informationals, warnings, errors, criticals);
                        transactionScope.Complete();
                    }
                }
            }
        }

        /// <summary>
        /// Searches requests by the start date, end date and module ID held in the criteria object,
        /// which is traced as a single input.
        /// </summary>
        public static LogRequestListDataTable GetLogRequestListBySearchCriteria(string instanceUrl, string epmConfigPath, LoggingSearchCriteria loggingSearchCriteria)
        {
            using (Tracing.NewTraceInputs(loggingSearchCriteria))
            {
                using (SessionManager.CreateSession())
                {
                    TransactionOptions transactionOptions = new TransactionOptions();
                    transactionOptions.Timeout = new Instance(instanceUrl, epmConfigPath).InstanceTransactionTimeout;

                    using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Suppress,
                                                                                    transactionOptions))
                    {
                        LogRequestListDataTable result = new GetLogRequestListBySearchCriteriaOperation(instanceUrl, epmConfigPath).Execute(loggingSearchCriteria);
                        transactionScope.Complete();
                        return result;
                    }
                }
            }
        }
    }
}
