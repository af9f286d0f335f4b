/*
 * Client-side wrappers for the Btaw operations of the web service reached through
 * EpmApplication.FacadeBase.Client. Each method takes that shared facade, turns complex arguments
 * into serialized data-contract form with WSHelper.DataContractSerialize and nullable Guids into
 * strings or null, calls the matching Btaw_ service method, and turns the reply back into a typed
 * object with WSHelper.DataContractDeserialize unless the reply is already a plain value. No
 * method catches exceptions, so service and deserialization failures reach the caller.
 */
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.BusinessEntities.Btaw;
using Norvotor.Epm.BusinessEntities.BtawFlags;

namespace Norvotor.Epm.Addins.WSFacade
{
    public class BtawFacade : WSFacadeBase
    {
        /// <summary>
        /// bcChecks and obsChecks are sent as serialized payloads; a null projectId or taskUid is
        /// sent as null, otherwise as the Guid's default string of 32 hex digits in five
        /// hyphen-separated blocks.
        /// </summary>
        public static Results DoObsBudgetCodeChecks(string instanceUrl, BudgetCodeChecks bcChecks, ObsChecks obsChecks, string oldBc, string oldObs, string newBc, string newObs, System.Guid? projectId, System.Guid? taskUid)
        {
            var wschool = EpmApplication.FacadeBase;
            var bcChecksObject = WSHelper.DataContractSerialize(bcChecks);
            var obsChecksObject = WSHelper.DataContractSerialize(obsChecks);
            var result = wschool.Client.Btaw_DoObsBudgetCodeChecks(instanceUrl, 
                                                                   bcChecksObject, 
                                                                   obsChecksObject, 
                                                                   oldBc, 
                                                                   oldObs, 
                                                                   newBc, 
                                                                   newObs, 
                                                                   (projectId != null) ? projectId.ToString() : null, 
                                                                   (taskUid != null) ? taskUid.ToString() : null);

            // The reply is deserialized and cast to Results; a reply of another type makes the
            // cast throw InvalidCastException.
            return (Results)WSHelper.DataContractDeserialize(result, typeof(Results));
        }

        public static string GetObsReorg(string instanceUrl, string existingObs, string newObs)
        {
            var wschool = EpmApplication.FacadeBase;
            // The service reply string is returned unchanged.
            var result = wschool.Client.Btaw_GetObsReorg(instanceUrl, existingObs, newObs);

            return result;
        }

        public static ActualWorkOnTask GetTsActualWorkOnTaskOperation(string instanceUrl, System.Guid? projectUid, System.Guid? taskUid)
        {
            var wschool = EpmApplication.FacadeBase;
            // As in DoObsBudgetCodeChecks, each null Guid is passed as null rather than as an
            // empty string.
            var result = wschool.Client.Btaw_GetTsActualWorkOnTask(instanceUrl, (projectUid != null) ? projectUid.ToString() : null, (taskUid != null) ? taskUid.ToString() : null);

            return (ActualWorkOnTask)WSHelper.DataContractDeserialize(result, typeof(ActualWorkOnTask));
        }

        public static System.DateTime? GetFristRegistrationDateOnTask(string instanceUrl, System.Guid projUid, System.Guid taskUid)
        {
            var wschool = EpmApplication.FacadeBase;
            // Both Guids are required here, so they are always sent as strings; the nullable date
            // from the service is returned as is.
            var result = wschool.Client.Btaw_GetFristRegistrationDateOnTask(instanceUrl, projUid.ToString(), taskUid.ToString());

            return result;
        }

        public static System.Collections.Generic.IEnumerable<BtawMessage> GetBudgetCodeMessages(string instanceUrl, string localDirectory, int lcId, Results results, Task task, bool deleteAction, bool hasEnterpriseResources, System.DateTime startDate, System.DateTime endDate, System.DateTime cutOffDate, System.DateTime managedPeriodsLimitDate, decimal actualWork, string newBudgetCode, string oldBudgetCode, string newObs, string oldObs)
        {
            var wschool = EpmApplication.FacadeBase;
            var resultsObject = WSHelper.DataContractSerialize(results);
            var taskObject = WSHelper.DataContractSerialize(task);
            // Arguments are passed positionally, so their order has to match the service method:
            // new budget code before old, then new OBS before old.
            var result = wschool.Client.Btaw_GetBudgetCodeMessages(instanceUrl, localDirectory, lcId, resultsObject, taskObject, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs);

            // The reply is read back as a sequence of BtawMessage objects.
            return (System.Collections.Generic.IEnumerable<BtawMessage>)WSHelper.DataContractDeserialize(result, typeof(System.Collections.Generic.IEnumerable<BtawMessage>));
        }

        /// <summary>
        /// Takes the same arguments as GetBudgetCodeMessages but asks the service for the OBS
        /// messages.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<BtawMessage> GetObsMessages(string instanceUrl, string localDirectory, int lcId, Results results, Task task, bool deleteAction, bool hasEnterpriseResources, System.DateTime startDate, System.DateTime endDate, System.DateTime cutOffDate, System.DateTime managedPeriodsLimitDate, decimal actualWork, string newBudgetCode, string oldBudgetCode, string newObs, string oldObs)
        {
            var wschool = EpmApplication.FacadeBase;
            var resultsObject = WSHelper.DataContractSerialize(results);
            var taskObject = WSHelper.DataContractSerialize(task);
            var result = wschool.Client.Btaw_GetObsMessages(instanceUrl, localDirectory, lcId, resultsObject, taskObject, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs);

            return (System.Collections.Generic.IEnumerable<BtawMessage>)WSHelper.DataContractDeserialize(result, typeof(System.Collections.Generic.IEnumerable<BtawMessage>));
        }

        public static System.Collections.Generic.IEnumerable<BtawMessage> GetMessageTaskContainsActualWorkBc(string instanceUrl, string localDirectory, int lcId, Task task)
        {
            var wschool = EpmApplication.FacadeBase;
            var taskObject = WSHelper.DataContractSerialize(task);
            // Only the task is serialized; localDirectory and lcId choose where and in which
            // language the message is read.
            var result = wschool.Client.Btaw_GetMessageTaskContainsActualWorkBc(instanceUrl, localDirectory, lcId, taskObject);

            return (System.Collections.Generic.IEnumerable<BtawMessage>)WSHelper.DataContractDeserialize(result, typeof(System.Collections.Generic.IEnumerable<BtawMessage>));
        }

        public static System.Collections.Generic.IEnumerable<BtawMessage> GetMessageNotAllowedToChangeTheField(string instanceUrl, string localDirectory, int lcId)
        {
            var wschool = EpmApplication.FacadeBase;
            // Needs no task or results, only the message location and language.
            var result = wschool.Client.Btaw_GetMessageNotAllowedToChangeTheField(instanceUrl, localDirectory, lcId);

            return (System.Collections.Generic.IEnumerable<BtawMessage>)WSHelper.DataContractDeserialize(result, typeof(System.Collections.Generic.IEnumerable<BtawMessage>));
        }

        public static System.Collections.Generic.IEnumerable<BtawMessage> GetMessageNotConnectedToProjectServer(string instanceUrl, string localDirectory, int lcId)
        {
            var wschool = EpmApplication.FacadeBase;
            // Fetches the not-connected message the same way, by location and language.
            var result = wschool.Client.Btaw_GetMessageNotConnectedToProjectServer(instanceUrl, localDirectory, lcId);

            return (System.Collections.Generic.IEnumerable<BtawMessage>)WSHelper.DataContractDeserialize(result, typeof(System.Collections.Generic.IEnumerable<BtawMessage>));
        }

        public static decimal GetActualWorkOnAssignmentByAssignmentUid(string instanceUrl, System.Guid assnUid)
        {
            var wschool = EpmApplication.FacadeBase;
            // The decimal actual work from the service is returned directly with no
            // deserialization.
            var result = wschool.Client.Btaw_GetActualWorkOnAssignmentByAssignmentUid(instanceUrl, assnUid.ToString());

            return result;
        }
    }
}
