/*
 * Handles the before-publish event: when the summary task's auto owner sync field is set, it looks
 * up the project owner through the web service and writes that name as status manager on the
 * selected tasks. RetrieveProjectOwner and SetStatusManager report expected problems by throwing
 * PosumException, which is shown as information. Any other exception is shown as an error and
 * written to the event log. Project alerts are turned off during the update.
 */
using System;
using System.Text;
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Addins.WSFacade;
using Norvotor.Epm.Common;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Entities.Posum;
using Microsoft.Office.Interop.MSProject;
using Task = Microsoft.Office.Interop.MSProject.Task;

namespace Norvotor.Epm.Addins.Posum
{
    public partial class Posum:IDisposable
    {
        /// <summary>
        /// Message hides the base property rather than overriding it, so the custom text is seen
        /// only through a PosumException-typed reference, as in the catch in OnBeforePublish.
        /// </summary>
        class PosumException : Exception
        {
            private string message;

            public PosumException(string m)
            {
                this.message = m;
            }

            public new string Message
            {
                get { return message; }
            }
        }

        /// <summary>
        /// Does nothing while offline and never sets cancel, so publishing goes on even when the
        /// owner update fails.
        /// </summary>
        private void OnBeforePublish(Project pj, ref bool cancel)
        {
            if (!EpmApplication.Connected) return;
            var da = EpmApplication.Application.DisplayAlerts;
            EpmApplication.Application.DisplayAlerts = false;
            try
            {
                // Either of the two values matches, ignoring case; any other value skips the
                // update.
                if (pj.ProjectSummaryTask.GetField(CustomFields.AutoTaskOwnerSync).Equals("Yes",StringComparison.OrdinalIgnoreCase) ||
                    pj.ProjectSummaryTask.GetField(CustomFields.AutoTaskOwnerSync).Equals("Ano", StringComparison.OrdinalIgnoreCase))
                {
                    var projectOwner = RetrieveProjectOwner(pj);
                    SetStatusManager(pj, projectOwner);
                }
            }
            catch (PosumException pe)
            {
                Miscellaneous.ShowInformational(pe.Message, "POSUM: Project Ownership Update Manager");
            }
            catch (Exception exc)
            {
                Miscellaneous.ShowError(string.Format("{0}", exc.Message), "POSUM: Project Ownership Update Manager");
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, exc);
            }
            EpmApplication.Application.DisplayAlerts = da;
        }

        /// <summary>
        /// Queries by the active project's GUID and uses pj only for its name in messages; only the
        /// first returned row is used.
        /// </summary>
        private static string RetrieveProjectOwner(Project pj)
        {
            var dt = PosumFacade.GetOwnerAndMemberShip(EpmApplication.InstanceUrl, EpmApplication.ActiveProjectGuid);
            if (dt.Count<1)
            {
                throw new PosumException(string.Format(MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Set233110, EpmApplication.LcId), pj.Name));
            }

            try
            {
                // A TeamMember of 0 makes it fetch the enterprise resource by RES_ID first; any
                // failure there becomes a PosumException naming the resource and the project.
                if (dt[0].TeamMember == 0)
                    EpmApplication.Application.EnterpriseResourceGet(dt[0].RES_ID);
                return dt[0].RES_NAME;
            }
            catch (Exception)
            {
                throw new PosumException(string.Format(MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Set233111, EpmApplication.LcId), dt[0].RES_NAME, pj.Name));
            }
        }

        /// <summary>
        /// Switches to a view prepared for the name, selects all rows and sets each task's status
        /// manager. The finally block restores the saved view even on the early return.
        /// </summary>
        private static void SetStatusManager(Project project, string statusManagerName)
        {
            var sb = new StringBuilder();
            
            var view = new ViewUtil();
            view.SaveCurrentViewForRestore();
            view.SetViewPosum(statusManagerName);
            var errCount = 0;
            try
            {
                EpmApplication.Application.SelectAll();
                if (EpmApplication.Application.ActiveSelection.Tasks==null) return;

                var dt = EpmApplication.Application.ActiveSelection.Tasks;
                foreach (Task task in dt)
                {
                    if (task == null) continue;
                    try
                    {
                        task.SetField(PjField.pjTaskStatusManagerName, statusManagerName);
                    }
                    catch (Exception)
                    {
                        // Only the first ErrorLimit failures get a message line, read with LCID
                        // 1033, but every failure is counted. For example, 25 failures give 20
                        // lines plus a trailing ellipsis, while exactly 20 give none.
                        if (errCount < ErrorLimit)
                            sb.AppendLine(string.Format(MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Set233112, 1033), task.ID, task.Name));
                        errCount++;
                    }
                }
            }
            finally
            {
                view.RestoreSavedView();

                if (sb.Length > 0)
                {
                    // Thrown only after the view is restored, so the user gets one message listing
                    // the failed task IDs and names.
                    throw new PosumException(sb + (errCount > ErrorLimit ? "\r\n..." : ""));
                }
            }
        }

        private const int ErrorLimit = 20;
    }
}
