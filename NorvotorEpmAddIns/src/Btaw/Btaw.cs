/*
 * Validates Microsoft Project edits and saves against budget-code and OBS rules for enterprise
 * projects. The before-save, task and assignment handlers each turn a check result into the
 * event's cancel flag: true from a check means the action may proceed. Exceptions are logged and
 * leave the flag unset. Edits go through DoChecksOnChange, which only blocks anything while
 * offline. A save goes through DoBtawOnSave, which runs BuildMessages for every task and blocks on
 * any blocking message. BuildMessages compares server dates with the cut-off and managed-period
 * limit dates, which Initialize must load first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Entities;
using Norvotor.Epm.Addins.WSFacade;
using Norvotor.Epm.BusinessEntities.Btaw;
using Norvotor.Epm.BusinessEntities.BtawFlags;
using Norvotor.Epm.Entities.General;
using Norvotor.Epm.Common;
using Norvotor.Epm.Common.Enumerables.Btaw;
using Microsoft.Office.Interop.MSProject;
using Task = Microsoft.Office.Interop.MSProject.Task;

namespace Norvotor.Epm.Addins.Btaw
{
    public partial class Btaw : IDisposable
    {
        /// <summary>
        /// Static, so it is shared by every instance; while true, the task and assignment handlers
        /// return without validating, but the save handler still runs its checks.
        /// </summary>
        internal static bool noTaskValidation = false;

        /// <summary>
        /// Set by Initialize from configuration parameter 14; BuildMessages compares the task's
        /// latest actual-work date against it. Before Initialize it holds the default DateTime.
        /// </summary>
        private DateTime _btawCutOffDate;
        /// <summary>
        /// Set by Initialize from configuration parameter 16; BuildMessages compares the task's
        /// first registration date against it.
        /// </summary>
        private DateTime _managedPeriodsLimitDate;
        private readonly List<Project> _bindedProjects;

        /// <summary>
        /// Field passed by the assignment handlers as the changed field, so their checks run as a
        /// plain task edit rather than a budget-code or OBS change.
        /// </summary>
        private const PjField NotObsOrStaField = PjField.pjTaskName;

        private void Initialize()
        {
            // Reads the BTAW module's configuration rows from the server at the current instance
            // URL.
            ConfigurationDataTable configuration = GeneralFacade.GetConfigurationByModule(EpmApplication.InstanceUrl, "BTAW");

            _btawCutOffDate = GetParamterValue(configuration, 14);
            _managedPeriodsLimitDate = GetParamterValue(configuration, 16);
        }

        public Results CheckBcAndObs(Task task, string budgetCode, string obs)
        {
            // Passes the same budget code and OBS as both old and new values and enables only the
            // existence and mutual-relation checks.
            return DoChecks(new BudgetCodeChecks(0) { CheckBcExists = true, CheckBcIsInRelationToObs = true },
                            new ObsChecks(0) { CheckObsExists = true, CheckObsHasRelationWithBc = true }, task, budgetCode, budgetCode, obs, obs);
        }

        private void OnProjectOpen(Project pj)
        {
            new ViewUtil().HideViewsInMenu();
        }

        private void OnBeforeSave(Project pj, bool saveAsUi, EventInfo info)
        {
            // With alerts off, the save proceeds unchecked.
            if (!EpmApplication.DisplayAlerts)
                return;

            try
            {
                // An exception is only logged, so Cancel keeps its incoming value and the save is
                // not blocked by the failure.
                info.Cancel = !DoBtawOnSave();
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }

        private void OnBeforeTaskChange(Task tsk, PjField field, object newVal, EventInfo info)
        {
            if (!EpmApplication.DisplayAlerts)
                return;

            if (noTaskValidation)
                return;

            try
            {
                // Cancel is the inverse of the check, because DoChecksOnChange returns true to
                // allow the edit.
                info.Cancel = !DoChecksOnChange(field, tsk, false, newVal);
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }

        private void OnBeforeTaskDelete(Task tsk, EventInfo info)
        {
            if (!EpmApplication.DisplayAlerts)
                return;

            if (noTaskValidation)
                return;

            try
            {
                // Deletion reuses the edit check with deleteAction set and an empty string as the
                // new value, so a task with an empty name is allowed through by the
                // unchanged-value test.
                info.Cancel = !DoChecksOnChange(PjField.pjTaskName, tsk, true, string.Empty);
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }

        private void OnBeforeAssignmentChange(Assignment asg, PjAssignmentField pjAssignmentField, object newVal, ref bool cancel)
        {
            if (!EpmApplication.DisplayAlerts)
                return;

            if (noTaskValidation)
                return;

            try
            {
                // Handler with a ref bool cancel instead of EventInfo; it checks the assignment's
                // task as a plain edit.
                cancel = !DoChecksOnChange(NotObsOrStaField, asg.Task, false, string.Empty);
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }

        private void OnBeforeAssignmentChange2(Assignment asg, PjAssignmentField field, object newVal, EventInfo info)
        {
            if (!EpmApplication.DisplayAlerts)
                return;

            if (noTaskValidation)
                return;

            try
            {
                // Assignments with Flag20 set to true skip validation entirely.
                if (asg.Flag20 != true)
                    info.Cancel = !DoChecksOnChange(NotObsOrStaField, asg.Task, false, string.Empty);
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }

        private void OnBeforeAssignmentDelete(Assignment asg, EventInfo info)
        {
            if (!EpmApplication.DisplayAlerts)
                return;

            if (noTaskValidation)
                return;

            try
            {
                if (EpmApplication.Connected && EpmApplication.DisplayAlerts)
                {
                    // new Guid parses the assignment's GUID string; a parse failure lands in the
                    // catch and the deletion is not cancelled.
                    decimal actualWorkOnAssigment = BtawFacade.GetActualWorkOnAssignmentByAssignmentUid(EpmApplication.InstanceUrl, new Guid(asg.Guid));
                    // While connected, the check is consulted only when the server reports
                    // non-zero actual work; with zero actual work the deletion always proceeds.
                    info.Cancel = actualWorkOnAssigment != 0 && !DoChecksOnChange(NotObsOrStaField, asg.Task, true, string.Empty);
                }
                else
                {
                    info.Cancel = !DoChecksOnChange(NotObsOrStaField, asg.Task, true, string.Empty);
                }
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }

        /// <summary>
        /// Returns true to allow the action; each guard below allows it early, and only the offline
        /// path can return false.
        /// </summary>
        public bool DoChecksOnChange(PjField field, Task task, bool deleteAction, object newValue)
        {
            if (task == null)
                return true;

            if (EpmApplication.ActiveProject == null)
                return true;

            if (!EpmApplication.DisplayAlerts)
                return true;

            // Only enterprise projects that are checked out or read-only are validated; local
            // projects pass.
            if (EpmApplication.ActiveProject.Type != PjProjectType.pjProjectTypeEnterpriseCheckedOut && EpmApplication.ActiveProject.Type != PjProjectType.pjProjectTypeEnterpriseReadOnly)
                return true;

            // ID 0 is the project summary task.
            if (task.ID < 1)
                return true; /* If the current task is the summary one,  not run the checks*/

            // A string value equal to the current one, or both values empty (for example ""
            // against a null field), is treated as no change.
            if (newValue is string)
            {
                if (task.GetField(field) == (string)newValue)
                    return true;

                if (string.IsNullOrEmpty(task.GetField(field)) && string.IsNullOrEmpty((string)newValue))
                    return true;
            }

            if (!EpmApplication.Connected)
            {
                return DoCheckOnChangeOffline(field, task, newValue);
            }

            // While connected, the edit is allowed here without further checks.
            return true;
        }

        private bool DoCheckOnChangeOffline(PjField field, Task task, object newValue)
        {
            if (!EpmApplication.DisplayAlerts)
                return true;

            // Blocks when the budget code changes, or when the task is unpublished or deactivated,
            // and the task has at least one enterprise resource. For example, setting Active to
            // false on a task with an enterprise resource shows the not-connected dialog and
            // returns false.
            if ((field == CustomFields.BudgetCode || ((field == PjField.pjTaskIsPublished || field == PjField.pjTaskActive) && !(bool)newValue)) && TaskHasEnterpriseResourceAssignments(task))
            {
                IEnumerable<BtawMessage> messages = BtawFacade.GetMessageNotConnectedToProjectServer(EpmApplication.InstanceUrl, EpmApplication.LocalDirectory, EpmApplication.LcId);

                BtawMessageDialog btawMessageDialog = new BtawMessageDialog(EpmApplication.LcId);
                btawMessageDialog.AppendMessages(messages);
                btawMessageDialog.ShowDialog(EpmApplication.EpmWindow);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Combines the facade checks, actual-work data and the configured dates into a result set,
        /// then asks the facade for the matching messages. An empty list means nothing to report.
        /// </summary>
        private IEnumerable<BtawMessage> BuildMessages(PjField field, Task task, bool deleteAction, object newValue)
        {
            string newObs;
            string oldObs;
            string newBudgetCode;
            string oldBudgetCode;
            GetOldAndNewValues(task, field, newValue, out newBudgetCode, out oldBudgetCode, out newObs, out oldObs);

            // Fetches the task's actual work and its latest actual-work date (HighDate) for this
            // server project.
            ActualWorkOnTask actualWorkOnTask = BtawFacade.GetTsActualWorkOnTaskOperation(EpmApplication.InstanceUrl, new Guid(EpmApplication.ActiveProject.GetServerProjectGuid()), new Guid(task.Guid));

            Results results = DoChecks(new BudgetCodeChecks(), new ObsChecks(), task, oldBudgetCode, newBudgetCode, oldObs, newObs);

            DateTime taskStr = task.ScheduledStart;

            // The finish sent with the messages is the latest actual-work date when the server has
            // one, otherwise the scheduled finish.
            DateTime taskFin = actualWorkOnTask.HighDate == null ? task.ScheduledFinish : (DateTime)actualWorkOnTask.HighDate;

            Norvotor.Epm.BusinessEntities.Btaw.Task taskp = new Norvotor.Epm.BusinessEntities.Btaw.Task{ID = task.ID, Name = task.Name};

            DateTime? firstRegistrationDateOnTask = BtawFacade.GetFristRegistrationDateOnTask(EpmApplication.InstanceUrl, new Guid(EpmApplication.ActiveProject.GetServerProjectGuid()), new Guid(task.Guid));

            // Clearing a value counts as a deletion: old budget code "BC1" with new "" sets
            // deleteAction to true even when the caller passed false.
            deleteAction = ((string.IsNullOrEmpty(newBudgetCode) && !string.IsNullOrEmpty(oldBudgetCode)) || (string.IsNullOrEmpty(newObs) && !string.IsNullOrEmpty(oldObs))) || deleteAction;

            // Lifted comparison: when HighDate is null the result is false, so the cut-off test is
            // not failed.
            results.CutOffDateTestFailed = actualWorkOnTask.HighDate < _btawCutOffDate;
            results.ManagedPeriodsLimitDateTestFailed = firstRegistrationDateOnTask == null ? false : firstRegistrationDateOnTask < _managedPeriodsLimitDate;

            if (field == CustomFields.BudgetCode)
            {
                // A budget-code change gets the full message set, built from the check results,
                // dates and actual work.
                return BtawFacade.GetBudgetCodeMessages(EpmApplication.InstanceUrl, EpmApplication.LocalDirectory, EpmApplication.LcId, results, taskp, deleteAction, TaskHasEnterpriseResourceAssignments(task), taskStr, taskFin, _btawCutOffDate, _managedPeriodsLimitDate, actualWorkOnTask.ActualWork.Value, newBudgetCode, oldBudgetCode, newObs, oldObs);
            }

            // For other fields a message is produced only for a deletion on a task with enterprise
            // resources and positive actual work.
            if (TaskHasEnterpriseResourceAssignments(task) && actualWorkOnTask.ActualWork > 0 && deleteAction)
            {
                return BtawFacade.GetMessageTaskContainsActualWorkBc(EpmApplication.InstanceUrl, EpmApplication.LocalDirectory, EpmApplication.LcId, taskp); 
            }

            return new List<BtawMessage>();
        }

        /// <summary>
        /// Returns true to allow the save; outside a connected enterprise project with alerts on it
        /// allows the save without checks.
        /// </summary>
        private bool DoBtawOnSave()
        {
            if (EpmApplication.ActiveProject == null)
                return true;

            if (EpmApplication.ActiveProject.Type != PjProjectType.pjProjectTypeEnterpriseCheckedOut && EpmApplication.ActiveProject.Type != PjProjectType.pjProjectTypeEnterpriseReadOnly)
                return true;

            if (!EpmApplication.Connected)
                return true;

            if (!EpmApplication.DisplayAlerts)
                return true;

            ViewUtil viewUtil = new ViewUtil();

            List<BtawMessage> messages = new List<BtawMessage>();

            // The user's current view is saved before switching to the BTAW view and is restored
            // in the finally block, even on early return or error.
            viewUtil.SaveCurrentViewForRestore();

            viewUtil.SetViewBtaw();

            try
            {
                // Selects every row so ActiveSelection.Tasks holds all tasks of the BTAW view.
                EpmApplication.Application.SelectAll();

                if (EpmApplication.Application.ActiveSelection.Tasks == null)
                    return true; /*Task View has not to show the sumamry task*/

                // The COM task collection is 1-based.
                for (int i = 1; i <= EpmApplication.Application.ActiveSelection.Tasks.Count; i++)
                {
                    Task task = EpmApplication.Application.ActiveSelection.Tasks[i];

                    if (task.ID < 1)
                        continue; /* If the current task is the summary one,  not run the checks*/

                    IEnumerable<BtawMessage> messagesActionLevel = BuildMessages(PjField.pjTaskName, task, false, null);

                    // Only tasks with at least one blocking message contribute their messages,
                    // including any non-blocking ones; tasks without a blocking message contribute
                    // none.
                    if (messagesActionLevel.Any(m => m.Level == BtawActionLevel.Blocking))
                    {
                        messages.AddRange(messagesActionLevel);
                        // Marks each task with "1" when it has a blocking message and "0"
                        // otherwise, so the flag reflects the latest save attempt.
                        task.SetField(CustomFields.BtawTraceFlag, "1");
                    }
                    else
                    {
                        task.SetField(CustomFields.BtawTraceFlag, "0");
                    }
                }

                if (messages.Any())
                {
                    BtawMessageDialog btawMessageDialog = new BtawMessageDialog(EpmApplication.LcId); 
                    btawMessageDialog.AppendMessages(messages);
                    btawMessageDialog.ShowDialog();
                }

                // Because only lists containing a blocking message were added, any collected
                // message cancels the save.
                return !(messages.Any(m => m.Level == BtawActionLevel.Blocking));
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
                // An error during the checks is logged and the save is allowed.
                return true;
            }
            finally
            {
                viewUtil.RestoreSavedView();
            }
        }

        /// <summary>
        /// Only the pair for the changed field can differ; the other pair is read once from the
        /// task and used as both old and new. New values are trimmed, and all four outputs end up
        /// empty instead of null.
        /// </summary>
        private void GetOldAndNewValues(Task task, PjField field, object newValue, out string newBudgetCode, out string oldBudgetCode, out string newObs, out string oldObs)
        {
            string pjField;

            if (field == CustomFields.BudgetCode)
            {
                newBudgetCode = string.IsNullOrEmpty((string)newValue) ? string.Empty : ((string)newValue).Trim();
                oldBudgetCode = task.GetField(field);
                oldObs = newObs = pjField = task.GetField(CustomFields.Obs);
            }
            else if (field == CustomFields.Obs)
            {
                newObs = string.IsNullOrEmpty((string)newValue) ? string.Empty : ((string)newValue).Trim();
                oldObs = task.GetField(field);
                oldBudgetCode = newBudgetCode = pjField = task.GetField(CustomFields.BudgetCode);
            }
            else
            {
                oldObs = newObs = pjField = task.GetField(CustomFields.Obs);
                oldBudgetCode = newBudgetCode = pjField = task.GetField(CustomFields.BudgetCode);
            }

            if (string.IsNullOrEmpty(newBudgetCode)) newBudgetCode = string.Empty;
            if (string.IsNullOrEmpty(oldBudgetCode)) oldBudgetCode = string.Empty;
            if (string.IsNullOrEmpty(newObs)) newObs = string.Empty;
            if (string.IsNullOrEmpty(oldObs)) oldObs = string.Empty;
        }

        /// <summary>
        /// Returns true at the first enterprise resource found; a task with no resources returns
        /// false.
        /// </summary>
        private bool TaskHasEnterpriseResourceAssignments(Task task)
        {
            for (int i = 1; i <= task.Resources.Count; i++)
            {
                if ((bool)task.Resources[i].Enterprise)
                    return true;
            }

            return false;
        }

        private Results DoChecks(BudgetCodeChecks budgetCodeChecks, ObsChecks obsChecks, Task task, string oldBudgetCode, string newBudgetCode, string oldObs, string newObs)
        {
            // The facade takes the arguments in a different order: old budget code, old OBS, new
            // budget code, new OBS.
            return BtawFacade.DoObsBudgetCodeChecks(EpmApplication.InstanceUrl, budgetCodeChecks, obsChecks, oldBudgetCode, oldObs, newBudgetCode, newObs, EpmApplication.ActiveProjectGuid, new Guid(task.Guid));
        }

        private DateTime GetParamterValue(IEnumerable<ConfigurationRow> configuration, int parameter)
        {
            // A missing parameter row yields the default DateTime; more than one row with the same
            // ParameterID makes SingleOrDefault throw.
            return configuration.Where(c => c.ParameterID == parameter).Select(c => c.ValueDate).SingleOrDefault();
        }
    }
}
