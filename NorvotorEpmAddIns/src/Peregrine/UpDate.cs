using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.MSProject;
using Norvotor.Epm.Addins.Btaw;
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Addins.Peregrine;
using Norvotor.Epm.Addins.WSFacade;
using Norvotor.Epm.Common;
using Norvotor.Epm.Common.Enumerables;
using Enum=System.Enum;
using Exception = System.Exception;
using Configuration = Norvotor.Epm.Common.Configuration;

namespace Norvotor.Epm.AddIns.Peregrine
{
    /// <summary>
    /// Holds the state of one update run; Init resets only the object holder and the two counters,
    /// while _lb and _msg live as long as the instance.
    /// </summary>
    public class UpDate
    {
        #region private

        /// <summary>
        /// Line blocks of consecutive task lines for the same object, filled by MakeLineBlocks and
        /// read back per header in DoUpdate and UpdateLineBlock.
        /// </summary>
        private LineBlock _lb = new LineBlock();
        /// <summary>
        /// Object holder with a current-object cursor: its property reads refer to whichever object
        /// the last successful SetCurrentPeregrineObject selected.
        /// </summary>
        private ObjectsInProject _objectsInProjects;
        /// <summary>
        /// Number of distinct tasks with at least one change: HasChanged adds one when it creates a
        /// task's row, and the fill-in steps of UpdateExtendedValues add one only when the task has
        /// no row yet, so a task is not counted twice.
        /// </summary>
        private int _updateCnt;
        /// <summary>
        /// Number of tasks that ran through UpdateExtendedValues to its last step; reported
        /// together with _updateCnt in the summary message.
        /// </summary>
        private int _checkCnt;
        /// <summary>
        /// Collects messages during the whole run and is shown as a dialog at the end of
        /// StartProcess.
        /// </summary>
        private FormMessageCenter _msg = new FormMessageCenter();
        /// <summary>
        /// Created on the calling thread but shown modally on its own thread, which is why
        /// EndSplash closes it through Invoke.
        /// </summary>
        private FormProgress _frmSplash;
        /// <summary>
        /// When true, NoSummary also assigns the object's execution users as resources to
        /// qualifying tasks.
        /// </summary>
        private bool _assignUserSettings;
        /// <summary>
        /// Enterprise team members of the active project, looked up by name in
        /// ResourceInResourceTeam.
        /// </summary>
        private DataView _resourceTeamView;
        /// <summary>
        /// Set by any HasChanged call that finds a difference; UpdateExtendedValues resets it
        /// before its field comparisons and writes the last-modified timestamp only if it is set
        /// again.
        /// </summary>
        private bool _updateItem;
        /// <summary>
        /// One row per task ID, with a check mark in each field column that changed; built by
        /// MakeChangesTable and filled by HasChanged.
        /// </summary>
        private DataTable _taskChangesTable;

        /// <summary>
        /// Runs on the splash thread; ShowDialog blocks that thread until the form is closed by
        /// EndSplash.
        /// </summary>
        private void StartSplash()
        {
            _frmSplash.ShowDialog();
        }

        private void EndSplash()
        {
            // Invoke runs KillMe on the thread that owns the form. Any exception from Invoke or
            // Dispose is logged and swallowed so the caller continues.
            try
            {
                if (_frmSplash == null) return;
                _frmSplash.Invoke(new EventHandler(_frmSplash.KillMe));
                _frmSplash.Dispose();
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }

        #endregion

        #region public

        /// <summary>
        /// Runs the whole update. A manual launch skips every gate; an automatic launch returns
        /// early when the last update date is today or later, when no settings exist, when
        /// UpdateUsers is 2, or when the user answers No for UpdateUsers 1.
        /// </summary>
        internal void StartProcess(bool manualLaunched, bool assignMissingUsers)
        {
            try
            {
                if (!manualLaunched)
                {
                    // Compares only the date part of the returned timestamp with today, so any
                    // time later on the same day still counts as already updated.
                    if (PeregrineFacade.InsertProjectTimestampLastUpdate(EpmApplication.InstanceUrl, EpmApplication.ActiveProjectGuid).Date >= DateTime.Today)
                    {
                        return;
                    }

                    if (PeregrineController.PeregrineSettings == null || PeregrineController.PeregrineSettings.UpdateUsers == 2)
                    {
                        return;
                    }

                    // Any UpdateUsers value other than 1 or 2 continues without asking.
                    if (PeregrineController.PeregrineSettings.UpdateUsers == 1)
                    {
                        var msg = Configuration.MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Msg37, EpmApplication.LcId);
                        // The same localized text is used as message and caption.
                        if (MessageBox.Show(msg, msg, MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return;
                        }
                    }
                }


                Init();


                // The progress form runs on its own thread so it stays responsive while the work
                // below runs on this thread.
                _frmSplash = new FormProgress();
                var splash = new Thread(StartSplash);
                splash.Start();

                // Scenarios are attached to block headers, so the blocks must exist first.
                MakeLineBlocks();
                SetLineBlockUpdateScenario();

                // The stored objects must be loaded before CleanNonExistantFromProject reports
                // which tasks still exist.
                _objectsInProjects.LoadPeregrineObjectsByProjectId(new Guid(EpmApplication.ActiveProject.GetServerProjectGuid()));
                CleanNonExistantFromProject();

                _assignUserSettings = assignMissingUsers;
                GetResourcesFromTeam();

                // The change table must exist before DoUpdate, because HasChanged writes into it.
                MakeChangesTable();
                DoUpdate();

                EndSplash();

                // Grid settings of the DETAIL grid for this project, queried below once per column
                // to see which change columns the user can see.
                var gl = new GridLayout
                    {
                        ConnectToPersonnalizedGrid = false,
                        ProjectId = EpmApplication.ActiveProjectGuid,
                        GridName = "DETAIL"
                    };


                // After AcceptChanges the rows are Unchanged, so Delete only marks them as Deleted
                // and leaves them in Rows; deleting rows still in the Added state would remove
                // them while the foreach is enumerating.
                _taskChangesTable.AcceptChanges();
                foreach (DataRow dr in _taskChangesTable.Rows)
                {
                    // A row survives only if some visible column carries a mark; for example, a
                    // row marked only under Status is dropped when DT_Status is hidden. Rows added
                    // with the XXX sentinel carry no mark of their own.
                    bool deleteit = true;
                    gl.ColumnName = "DT_STA";
                    if (gl.ColumnVisible)
                        if (!String.IsNullOrEmpty(dr["STA"].ToString())) deleteit = false;
                    gl.ColumnName = "DT_ExecTeam";
                    if (gl.ColumnVisible)
                        if (!String.IsNullOrEmpty(dr["ExecTeam"].ToString())) deleteit = false;
                    gl.ColumnName = "DT_Status";
                    if (gl.ColumnVisible)
                        if (!String.IsNullOrEmpty(dr["Status"].ToString())) deleteit = false;
                    gl.ColumnName = "DT_RelationType";
                    if (gl.ColumnVisible)
                        if (!String.IsNullOrEmpty(dr["RelationType"].ToString())) deleteit = false;
                    gl.ColumnName = "DT_EstimWorkload";
                    if (gl.ColumnVisible)
                        if (!String.IsNullOrEmpty(dr["EstimWorkload"].ToString())) deleteit = false;
                    gl.ColumnName = "DT_Release";
                    if (gl.ColumnVisible)
                        if (!String.IsNullOrEmpty(dr["Release"].ToString())) deleteit = false;
                    gl.ColumnName = "DT_ExecUsers";
                    if (gl.ColumnVisible)
                        if (!String.IsNullOrEmpty(dr["ExecUsers"].ToString())) deleteit = false;
                    gl.ColumnName = "DT_Priority";
                    if (gl.ColumnVisible)
                        if (!String.IsNullOrEmpty(dr["Priority"].ToString())) deleteit = false;
                    // The grid column name here differs from the table column it guards
                    // (SteeringCommittee).
                    gl.ColumnName = "DT_SteerCommittee";
                    if (gl.ColumnVisible)
                        if (!String.IsNullOrEmpty(dr["SteeringCommittee"].ToString())) deleteit = false;
                    gl.ColumnName = "DT_WorkEntity";
                    if (gl.ColumnVisible)
                        if (!String.IsNullOrEmpty(dr["WorkEntity"].ToString())) deleteit = false;
                    gl.ColumnName = "DT_ImplementDate";
                    if (gl.ColumnVisible)
                        if (!String.IsNullOrEmpty(dr["ImplementDate"].ToString())) deleteit = false;
                    gl.ColumnName = "DT_RequiredByDate";
                    if (gl.ColumnVisible)
                        if (!String.IsNullOrEmpty(dr["RequiredByDate"].ToString())) deleteit = false;

                    if (deleteit)
                    {
                        dr.Delete();
                    }
                }
                // The default view skips rows marked Deleted, and ToTable copies the remaining
                // rows in TaskID order for the dialog.
                var dv = _taskChangesTable.DefaultView;
                dv.Sort = "TaskID";
                _msg.TaskChangesTable = dv.ToTable();
                // Details can be opened only when at least one row is left.
                _msg.detailEnabled = dv.Count != 0;
                _msg.detailVisible = true;
                _msg.ShowDialog();
            }
            catch (Exception ex)
            {
                // On failure the error is logged and the progress form closed; the message dialog
                // is not shown.
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
                EndSplash();
            }
        }

        /// <summary>
        /// Uses the Missing setting to decide whether missing users are assigned.
        /// </summary>
        internal void StartProcess(bool manuallaunch)
        {
            StartProcess(manuallaunch, PeregrineController.PeregrineSettings.Missing);
        }

        /// <summary>
        /// Collects the resources that are enterprise team members of the active project, storing
        /// each resource's ID as ResourceUID; NoSummary later passes that value to Assignments.Add.
        /// </summary>
        private void GetResourcesFromTeam()
        {
            var dt = CreateDataTableProjectTeam();
            foreach (Resource r in EpmApplication.ActiveProject.Resources)
            {
                if (r != null)
                {
                    if (r.EnterpriseTeamMember(EpmApplication.ActiveProject))
                    {
                        DataRow dr = dt.NewRow();
                        dr["ResourceUID"] = r.ID;
                        dr["ResourceName"] = r.Name;
                        dt.Rows.Add(dr);
                    }
                }
            }
            _resourceTeamView = new DataView(dt);
        }

        /// <summary>
        /// Sorting by name lets DataView.Find search on it; Find returns -1 when the name is
        /// absent, and then resourceUid is 0 and false is returned. When two resources share a
        /// name, one of the matching rows is used.
        /// </summary>
        private bool ResourceInResourceTeam(string name, out int resourceUid)
        {
            _resourceTeamView.Sort = "ResourceName";
            int index = _resourceTeamView.Find(name);
            if (index == -1)
            {
                resourceUid = 0;
                return false;
            }
            resourceUid = (int)_resourceTeamView[index]["ResourceUID"];
            return true;
        }

        private DataTable CreateDataTableProjectTeam()
        {
            var dt = new DataTable("ProjectTeam");
            dt.Columns.Add("ResourceUID", typeof(Int32));
            dt.Columns.Add("ResourceName", typeof(String));
            return dt;
        }

        /// <summary>
        /// Gives each run a fresh object holder and zeroed counters.
        /// </summary>
        private void Init()
        {
            _objectsInProjects = new ObjectsInProject();
            this._updateCnt = 0;
            this._checkCnt = 0;
        }

        /// <summary>
        /// Walks the 1-based Tasks collection and groups object tasks into line blocks. A task
        /// joins the current block only when the line directly above it is an object task with the
        /// same object number and type and the task is not above the block header's outline level;
        /// otherwise it starts a new block.
        /// </summary>
        private void MakeLineBlocks()
        {
            Tasks tasks = EpmApplication.ActiveProject.Tasks;
            try
            {
                // Count + 1 => laatste task heeft tijd om met de vorige te vergelijken
                for (int i = 1; i < tasks.Count + 1; i++)
                {
                    // Blank rows (null) and tasks without an object number are skipped and start
                    // no block of their own.
                    if (tasks[i] != null && TaskIsPeregrineObject(tasks[i].GetField(CustomFields.ScObjectNumber)))
                    {
                        // The first task of the plan has no predecessor to compare with, so it
                        // always opens a block when it is an object task.
                        if (i == 1)
                        {
                            _lb.StartNewLineBlock(tasks[i].UniqueID, tasks[i].OutlineLevel, tasks[i].Summary, tasks[i].ID);
                            continue;
                        }

                        // Example: a header at outline level 2 followed by a level-3 line for the
                        // same object joins the block, while a level-1 line for the same object
                        // starts a new one. A null or non-object line above also starts a new
                        // block, because its object number differs.
                        if (tasks[i - 1] != null && tasks[i].GetField(CustomFields.ScObjectNumber) == tasks[i - 1].GetField(CustomFields.ScObjectNumber) //vorige lijn heeft zelfde object number
                            && tasks[i].GetField(CustomFields.ScObjectType) == tasks[i - 1].GetField(CustomFields.ScObjectType) //vorige lijn heeft zelfde object type
                            && tasks[i].OutlineLevel >= _lb.GetCurrentLineBlockHeaderLevel())
                        {
                            _lb.Add2CurrentLineBlock(tasks[i].UniqueID, tasks[i].OutlineLevel, tasks[i].Summary, tasks[i].ID);
                        }
                        else
                        {
                            _lb.StartNewLineBlock(tasks[i].UniqueID, tasks[i].OutlineLevel, tasks[i].Summary, tasks[i].ID);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }



        /// <summary>
        /// An object task is any task whose object number field is not empty.
        /// </summary>
        private bool TaskIsPeregrineObject(string peregrinenr)
        {
            if (peregrinenr.Length > 0) return true; else return false;
        }

        private void SetLineBlockUpdateScenario()
        {
            _lb.AddScenarioToLineBlocksHeaders();
        }

        /// <summary>
        /// MarkNew has to run before synchronization so new tasks are included, and the objects are
        /// reloaded afterwards so the later steps see the synchronized data. Field updates run for
        /// all tasks before the block rules.
        /// </summary>
        private void DoUpdate()
        {
            MarkNew();
            _objectsInProjects.SyncronizePeregrineObjects(); //alle objecten in msproject
            _objectsInProjects.LoadPeregrineObjectsByProjectId(new Guid(EpmApplication.ActiveProject.GetServerProjectGuid())); // alle objecten in msproject (nog eens doen i.v.m. vorige stap)
            UpdateImported(); //update alle geimporteerde

            //alle lijnblokken langslopen en tasks manipuleren
            ArrayList lineblocks = _lb.GetLineBlockHeaders();
            for (int i = 0; i < lineblocks.Count; i++)
            {
                UpdateLineBlock(lineblocks[i]);
            }
            // Msg39 receives the checked count first and the updated count second.
            _msg.AddMessage(string.Format(Configuration.MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Msg39, EpmApplication.LcId), _checkCnt, _updateCnt), FormMessageCenter.Status.Bullet);
            PeregrineFacade.InsertProjectTimestampLastUpdate(EpmApplication.InstanceUrl, new Guid(EpmApplication.ActiveProject.GetServerProjectGuid()));
        }

        /// <summary>
        /// Records as new every updatable object task (stop-updates "0") that the holder does not
        /// yet know by unique ID, object number and type.
        /// </summary>
        private void MarkNew()
        {
            foreach (Task tsk in EpmApplication.ActiveProject.Tasks)
            {
                if (tsk != null)
                {
                    if (TaskIsPeregrineObject(tsk.GetField(CustomFields.ScObjectNumber)) && (tsk.GetField(CustomFields.ScStopUpdates).Equals("0")))
                    {
                        if (!_objectsInProjects.PeregrineTaskAlreadyInProject(tsk.UniqueID, tsk.GetField(CustomFields.ScObjectNumber), tsk.GetField(CustomFields.ScObjectType)))
                        {
                            _objectsInProjects.MarkAsNew(new Guid(EpmApplication.ActiveProject.GetServerProjectGuid()), tsk.GetField(CustomFields.ScObjectNumber), tsk.GetField(CustomFields.ScObjectType), tsk.UniqueID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies object fields to each updatable object task. Tasks whose object cannot be
        /// selected get a Msg71 failure message with the task ID, and an exception on one task is
        /// swallowed so the loop continues with the next.
        /// </summary>
        private void UpdateImported()
        {
            foreach (Task tsk in EpmApplication.ActiveProject.Tasks)
            {
                try
                {
                    if (tsk == null) continue;
                    if (String.IsNullOrEmpty(tsk.GetField(CustomFields.ScObjectType)) || String.IsNullOrEmpty(tsk.GetField(CustomFields.ScObjectNumber))) continue;//zorgt voor geel
                    if (!(tsk.GetField(CustomFields.ScStopUpdates).Equals("0"))) continue; //overslaan bij gesynchroniseerd

                    if (_objectsInProjects.SetCurrentPeregrineObject(tsk.UniqueID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber)))
                    {
                        UpdateExtendedValues(tsk);
                    }
                    else
                    {
                        _msg.AddMessage(string.Format(Configuration.MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Msg71, EpmApplication.LcId), tsk.ID), FormMessageCenter.Status.Failed);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Copies the current object's field values onto the task and records each difference
        /// through HasChanged. It then fills an empty name, OBS, budget code and Meta field from
        /// the object. The caller must have selected this task's object with
        /// SetCurrentPeregrineObject first.
        /// </summary>
        private void UpdateExtendedValues(Task tsk)
        {
            // A task with stop-updates "1" is left untouched and not counted in _checkCnt.
            if (tsk.GetField(CustomFields.ScStopUpdates).Equals("1")) return;

            DateTime dtFake;
            
            //gewone velden
            try
            {
                // An unparseable or empty field leaves dtFake at DateTime.MinValue. This date goes
                // through no HasChanged call, so its change is neither marked in the table nor
                // counted.
                DateTime.TryParse(tsk.GetField(CustomFields.ScImplementationDate), out dtFake);
                if (dtFake != _objectsInProjects.ImplementationDate)
                {
                    if (_objectsInProjects.ImplementationDate != null) tsk.SetField(CustomFields.ScImplementationDate, _objectsInProjects.ImplementationDate.ToString()); else tsk.SetField(CustomFields.ScImplementationDate, "");
                }
            }
            catch { }

            try
            {
                DateTime.TryParse(tsk.GetField(CustomFields.ScRequiredByDate), out dtFake);
                // An unparseable date counts as empty, so a field holding text that is not a date
                // is compared as "" with the string form of the object's date.
                string oldValue = dtFake == DateTime.MinValue ? string.Empty : tsk.GetField(CustomFields.ScRequiredByDate);
                if (HasChanged(oldValue, _objectsInProjects.RequiredByDate.ToString(), "RequiredByDate", tsk.ID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber), tsk.Name))
                {
                    if (_objectsInProjects.RequiredByDate != null) tsk.SetField(CustomFields.ScRequiredByDate, _objectsInProjects.RequiredByDate.ToString()); else tsk.SetField(CustomFields.ScRequiredByDate, "");
                }
            }
            catch { }

            // Reset after the two date fields, so only the comparisons below decide whether the
            // last-modified timestamp is written.
            _updateItem = false;
            if (HasChanged(tsk.GetField(CustomFields.ScStatus), _objectsInProjects.Status, "Status", tsk.ID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber), tsk.Name)) tsk.SetField(CustomFields.ScStatus, _objectsInProjects.Status);
            if (HasChanged(tsk.GetField(CustomFields.ScRelationType), _objectsInProjects.RelationType, "RelationType", tsk.ID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber), tsk.Name)) tsk.SetField(CustomFields.ScRelationType, _objectsInProjects.RelationType);
            if (HasChanged(tsk.GetField(CustomFields.ScPriority), _objectsInProjects.Priority, "Priority", tsk.ID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber), tsk.Name)) tsk.SetField(CustomFields.ScPriority, _objectsInProjects.Priority);

            // A null execution team becomes an empty string before it is passed to the check or
            // written to fields.
            var execTeam = string.IsNullOrEmpty(_objectsInProjects.ExecutionTeam) ? string.Empty : _objectsInProjects.ExecutionTeam;
            // Joins three object values with dots; for example 12, 3 and "A" give "12.3.A", and
            // three empty values give "..".
            var staCombination = _objectsInProjects.StrategicFileID + "." + _objectsInProjects.TacticalFileID + "." + _objectsInProjects.TacticalActivityCode;
            // The results decide below whether the budget code and OBS fields may be filled.
            var results = EpmApplication.Btaw.CheckBcAndObs(tsk, staCombination, execTeam);

            if (HasChanged(staCombination, tsk.GetField(CustomFields.ScStaCombination), "STA", tsk.ID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber), tsk.Name))
            {
                tsk.SetField(CustomFields.ScStaCombination, staCombination);

                //alleen na leeg (om verwijderen en toevoegen te voorkomen)
                if (string.IsNullOrEmpty(tsk.GetField(CustomFields.BudgetCode)) && !results.NewBudgetCodeResults.CheckBcExistsFailed)
                {
                    try
                    {
                        // The static flag is raised only around this write and lowered in both the
                        // success and the failure path.
                        Norvotor.Epm.Addins.Btaw.Btaw.noTaskValidation = true;
                        tsk.SetField(CustomFields.BudgetCode, staCombination);
                        Norvotor.Epm.Addins.Btaw.Btaw.noTaskValidation = false;
                    }
                    catch (Exception ex)
                    {
                        Norvotor.Epm.Addins.Btaw.Btaw.noTaskValidation = false;
                        var msg = Configuration.MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Msg29, EpmApplication.LcId);
                        _msg.AddMessage(String.Format(msg, staCombination, tsk.GetField(CustomFields.ScObjectNumber), tsk.GetField(CustomFields.ScObjectType)), FormMessageCenter.Status.Warning);
                        Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
                    }
                }
                else
                {
                    var msg = Configuration.MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Msg29, EpmApplication.LcId);
                    _msg.AddMessage(String.Format(msg, staCombination, tsk.GetField(CustomFields.ScObjectNumber), tsk.GetField(CustomFields.ScObjectType)), FormMessageCenter.Status.Warning);
                }
            }

            // The comparison uses the object's raw team value, while the normalized execTeam is
            // what gets written.
            if (HasChanged(tsk.GetField(CustomFields.ScExecutionTeam), _objectsInProjects.ExecutionTeam, "ExecTeam", tsk.ID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber), tsk.Name))
            {
                tsk.SetField(CustomFields.ScExecutionTeam, execTeam);

                //alleen na leeg (om verwijderen en toevoegen te voorkomen)
                if (string.IsNullOrEmpty(tsk.GetField(CustomFields.Obs)) && !results.NewObsResults.CheckObsExistsFailed && !results.NewObsResults.CheckObsHasRelationWithBcFailed)
                {
                    try
                    {
                        tsk.SetField(CustomFields.Obs, execTeam);
                    }
                    catch (Exception ex)
                    {
                        var msg = Configuration.MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Msg35, EpmApplication.LcId);
                        _msg.AddMessage(String.Format(msg, execTeam, tsk.GetField(CustomFields.ScObjectNumber), tsk.GetField(CustomFields.ScObjectType)), FormMessageCenter.Status.Warning);
                        Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
                    }
                }
                else
                {
                    var msg = Configuration.MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Msg35, EpmApplication.LcId);
                    _msg.AddMessage(String.Format(msg, execTeam, tsk.GetField(CustomFields.ScObjectNumber), tsk.GetField(CustomFields.ScObjectType)), FormMessageCenter.Status.Warning);
                }
            }

            if (HasChanged(tsk.GetField(CustomFields.ScSteeringCommittee), _objectsInProjects.SteeringCommitteeDescription, "SteeringCommittee", tsk.ID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber), tsk.Name)) tsk.SetField(CustomFields.ScSteeringCommittee, _objectsInProjects.SteeringCommitteeDescription);
            if (HasChanged(tsk.GetField(CustomFields.ScExecutionWorkEntity), _objectsInProjects.ExectutionWorkEntity, "WorkEntity", tsk.ID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber), tsk.Name)) tsk.SetField(CustomFields.ScExecutionWorkEntity, _objectsInProjects.ExectutionWorkEntity);

            string newExecutionUserName = _objectsInProjects.ExecutionUserName;
            string newScExecutionUsers = "";
            // The stripped value is both compared and stored, so an unchanged list gives equal
            // strings on the next run.
            newScExecutionUsers = Miscellaneous.StripScExecutionUsers(newExecutionUserName, 252);
            if (HasChanged(tsk.GetField(CustomFields.ScExecutionUsers), newScExecutionUsers, "ExecUsers", tsk.ID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber), tsk.Name)) tsk.SetField(CustomFields.ScExecutionUsers, newScExecutionUsers);

            if (HasChanged(tsk.GetField(CustomFields.ScRelease), _objectsInProjects.Release, "Release", tsk.ID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber), tsk.Name)) tsk.SetField(CustomFields.ScRelease, _objectsInProjects.Release);

            //Timestamp voor aanduiden laatste wijziging
            if (_updateItem)
            {
                try
                {
                    // Written only when a comparison after the reset found a difference.
                    tsk.SetField(CustomFields.ScTimeStampLastModified, DateTime.Now.ToString());
                }
                catch { }
            }

            //stop updates
            try
            {
                // Once this stores a value other than "0", later runs skip the task wherever
                // stop-updates is compared with "0".
                tsk.SetField(CustomFields.ScStopUpdates, _objectsInProjects.ToBeArchived.ToString());
            }
            catch { }

            //updaten naam indien leeg
            try
            {
                if (String.IsNullOrEmpty(tsk.Name))
                {
                    // A nameless task is named from the object ID and description, for example
                    // "1234 Upgrade portal". This change adds no row to the change table; it is
                    // counted only when the task has no row yet.
                    tsk.Name = _objectsInProjects.PeregrineID + " " + _objectsInProjects.Description;
                    DataRow dRw = _taskChangesTable.Rows.Find(tsk.ID);
                    if (dRw == null) _updateCnt = _updateCnt + 1;
                }
            }
            catch { }

            //updaten exectutionteam indien leeg en field
            try
            {
                // Fills an empty OBS from the object's team even when the team comparison above
                // found no change, under the same check results.
                if (String.IsNullOrEmpty(tsk.GetField(CustomFields.Obs)) && !String.IsNullOrEmpty(_objectsInProjects.ExecutionTeam) && !results.NewObsResults.CheckObsExistsFailed && !results.NewObsResults.CheckObsHasRelationWithBcFailed)
                {
                    tsk.SetField(CustomFields.Obs, _objectsInProjects.ExecutionTeam);
                    DataRow dRw = _taskChangesTable.Rows.Find(tsk.ID);
                    if (dRw == null) _updateCnt = _updateCnt + 1;
                }
            }
            catch { }

            //updaten BC indien leeg en field
            try
            {
                // OutlineCodeIsValid keeps a combination made only of dots (all three parts empty)
                // out of the budget code field.
                if (String.IsNullOrEmpty(tsk.GetField(CustomFields.BudgetCode)) && !results.NewBudgetCodeResults.CheckBcExistsFailed)
                {
                    string StAComb = _objectsInProjects.StrategicFileID + "." + _objectsInProjects.TacticalFileID + "." + _objectsInProjects.TacticalActivityCode;
                    if (OutlineCodeIsValid(StAComb))
                    {
                        Norvotor.Epm.Addins.Btaw.Btaw.noTaskValidation = true;
                        tsk.SetField(CustomFields.BudgetCode, StAComb);
                        Norvotor.Epm.Addins.Btaw.Btaw.noTaskValidation = false;
                        DataRow dRw = _taskChangesTable.Rows.Find(tsk.ID);
                        if (dRw == null) _updateCnt = _updateCnt + 1;
                    }
                }
            }
            catch { }
            // Lowered again in case SetField threw between raising and lowering the flag.
            Norvotor.Epm.Addins.Btaw.Btaw.noTaskValidation = false;

            try
            {
                // Meta is filled only when empty, from domain, system and subsystem joined with
                // dots and checked the same way as the budget code.
                if (String.IsNullOrEmpty(tsk.GetField(CustomFields.Meta)))
                {
                    string domsyssubsys = _objectsInProjects.Domain + "." + _objectsInProjects.System + "." + _objectsInProjects.SubSystem;
                    if (OutlineCodeIsValid(domsyssubsys))
                    {
                        Norvotor.Epm.Addins.Btaw.Btaw.noTaskValidation = true;
                        tsk.SetField(CustomFields.Meta, domsyssubsys);
                        Norvotor.Epm.Addins.Btaw.Btaw.noTaskValidation = false;
                        DataRow dRw = _taskChangesTable.Rows.Find(tsk.ID);
                        if (dRw == null) _updateCnt = _updateCnt + 1;
                    }
                }
            }
            catch { }
            Norvotor.Epm.Addins.Btaw.Btaw.noTaskValidation = false;

            //telling
            _checkCnt = _checkCnt + 1;
        }

        /// <summary>
        /// Valid means at least one character other than dots and surrounding spaces: ".." gives ""
        /// and false, while ". A." gives "A" and true.
        /// </summary>
        private bool OutlineCodeIsValid(string input)
        {
            input = input.Replace(".", "").Trim();
            if (input.Length > 0) return true;
            else return false;
        }

        /// <summary>
        /// Reports every object task still in the plan to the holder.
        /// SynchronizeDeletedObjectsInProject then returns a count that is shown with Msg38. The
        /// objects must already be loaded.
        /// </summary>
        private void CleanNonExistantFromProject()
        {
            foreach (Task t in EpmApplication.ActiveProject.Tasks)
            {
                if (t != null)
                {
                    if (TaskIsPeregrineObject(t.GetField(CustomFields.ScObjectNumber)))
                    {
                        _objectsInProjects.TaskStillExists(t.UniqueID, t.GetField(CustomFields.ScObjectNumber), t.GetField(CustomFields.ScObjectType));
                    }
                }
            }
            var cnt = _objectsInProjects.SynchronizeDeletedObjectsInProject();
            _msg.AddMessage(string.Format(Configuration.MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Msg38, EpmApplication.LcId), cnt), FormMessageCenter.Status.Bullet);
        }

        /// <summary>
        /// Clears the holder with Init, fills it from the task as an imported, visible object of
        /// the active project, and inserts it.
        /// </summary>
        private void InsertObjectsInProjects(Task tsk)
        {
            _objectsInProjects.Init();
            _objectsInProjects.ProjectID = new Guid(EpmApplication.ActiveProject.GetServerProjectGuid());
            _objectsInProjects.PeregrineID = tsk.GetField(CustomFields.ScObjectNumber);
            _objectsInProjects.ObjectType = tsk.GetField(CustomFields.ScObjectType);
            _objectsInProjects.ProjectTaskUniqueID = tsk.UniqueID;
            _objectsInProjects.Imported = true;
            _objectsInProjects.Hidden = false;
            _objectsInProjects.Insert();
        }

        /// <summary>
        /// Reads the scenario name from the first row of the block and runs the matching rule.
        /// Enum.Parse throws on a name that is not a LineBlockUpdateScenario member, and a member
        /// without a case does nothing.
        /// </summary>
        private void UpdateLineBlock(object lineBlockId)
        {
            DataRowView[] lineBlockRow = _lb.GetLineBlockLines(lineBlockId);
            switch (((LineBlockUpdateScenario)Enum.Parse(typeof(LineBlockUpdateScenario), lineBlockRow[0]["updatescenario"].ToString())))
            {
                case LineBlockUpdateScenario.OnlySummaryTasks:
                    OnlySummary(lineBlockRow);
                    break;
                case LineBlockUpdateScenario.NoSummaryTasks:
                    NoSummary(lineBlockRow);
                    break;
                case LineBlockUpdateScenario.SummaryAndLowestLevel:
                    SummaryAndLowestLines(lineBlockRow);
                    break;
            }
        }

        /// <summary>
        /// Sets the estimated workload to 0 on every line whose structure-adapted field is exactly
        /// "No" (ordinal, case-sensitive). This rule neither checks stop-updates nor selects a
        /// current object. An exception leaves the loop and reaches the catch in StartProcess.
        /// </summary>
        private void OnlySummary(DataRowView[] drv)
        {
            for (var i = 0; i < drv.Length; i++)
            {
                try
                {
                    var tskIndex = drv[i]["taskindex"];
                    var tsk = EpmApplication.ActiveProject.Tasks[tskIndex];
                    if (tsk.GetField(CustomFields.ScObjectStructureManuallyAdapted).Equals("No", StringComparison.Ordinal))
                    {
                        try
                        {
                            if (HasChanged(Convert.ToString(tsk.GetField(CustomFields.ScEstimatedWorkload)), Convert.ToString(0), "EstimWorkload", tsk.ID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber), tsk.Name))
                            {
                                tsk.SetField(CustomFields.ScEstimatedWorkload, "0");
                            }
                        }
                        catch { }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Header lines take the object's estimated workload, and when the boundary condition holds
        /// they also get Work recalculated and, if enabled, full-unit assignments. Other lines get
        /// workload 0 and, under the same condition, zero-unit assignments.
        /// </summary>
        private void NoSummary(DataRowView[] drv)
        {
            for (int i = 0; i < drv.Length; i++)
            {
                var tskIndex = drv[i]["taskindex"];
                int resourceId = 0;
                Task tsk = EpmApplication.ActiveProject.Tasks[tskIndex];
                if (tsk.GetField(CustomFields.ScStopUpdates).Equals("0"))
                {
                    bool condition = false;
                    // Evaluated before the workload field is overwritten below, so the condition
                    // compares Work with the task's previous estimate.
                    condition = BoundaryConditionsFullFilled(tsk);

                    if (_objectsInProjects.SetCurrentPeregrineObject(tsk.UniqueID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber)))
                    {
                        if ((bool)drv[i]["lineblockheader"])
                        {
                            decimal eWl;
                            decimal.TryParse(tsk.GetField(CustomFields.ScEstimatedWorkload), out eWl);
                            if (eWl != _objectsInProjects.EstimatedWorkLoad)
                            {
                                tsk.SetField(CustomFields.ScEstimatedWorkload, _objectsInProjects.EstimatedWorkLoad.ToString());
                            }

                            if (condition)
                            {
                                // Example: an estimate of 10 with a recalculation factor of 8 sets
                                // Work to 80.
                                tsk.Work = (double)_objectsInProjects.EstimatedWorkLoad * PeregrineController.GeneralSetting.Scworkrecalcfactor;
                                if (_assignUserSettings)
                                {
                                    if (!string.IsNullOrEmpty(_objectsInProjects.ExecutionUserName))
                                    {
                                        // Names are split on commas and trimmed, and names of one
                                        // character or fewer are skipped; "Ann, , B" tries only
                                        // "Ann".
                                        var splittedUser = _objectsInProjects.ExecutionUserName.Split(new[] { ',' });
                                        foreach (var user in splittedUser)
                                        {
                                            var aParsedName = user.Trim();
                                            if (aParsedName.Length > 1)
                                            {
                                                if (ResourceInResourceTeam(aParsedName, out resourceId))
                                                {
                                                    tsk.Assignments.Add(tsk.ID, resourceId, 1);
                                                    // The differing literals make HasChanged always
                                                    // report a change; "XXX" adds or updates the task's
                                                    // row without marking any column and raises
                                                    // _updateItem.
                                                    HasChanged("new", "old", "XXX", tsk.ID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber), tsk.Name);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else  // NIET BIJ GEEL
                        {
                            if (HasChanged(Convert.ToString(tsk.GetField(CustomFields.ScEstimatedWorkload)), Convert.ToString(0), "EstimWorkload", tsk.ID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber), tsk.Name))
                            {
                                tsk.SetField(CustomFields.ScEstimatedWorkload, "0");
                            }

                            if (condition)
                            {
                                if (_assignUserSettings)
                                {
                                    if (!string.IsNullOrEmpty(_objectsInProjects.ExecutionUserName))
                                    {
                                        var splittedUser = _objectsInProjects.ExecutionUserName.Split(new[] { ',' });
                                        foreach (var user in splittedUser)
                                        {
                                            var aParsedName = user.Trim();
                                            if (aParsedName.Length > 1)
                                            {
                                                if (ResourceInResourceTeam(aParsedName, out resourceId))
                                                {
                                                    tsk.Assignments.Add(tsk.ID, resourceId, 0);
                                                    tsk.Milestone = false; //anders lukt het niet
                                                    HasChanged("new", "old", "XXX", tsk.ID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber), tsk.Name);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Within a block, the first line flagged as not a summary receives the object's estimated
        /// workload, and every later non-summary task receives 0; summary tasks are left alone. For
        /// example, in [summary S, leaf A, leaf B], A gets the estimate and B gets 0.
        /// </summary>
        private void SummaryAndLowestLines(DataRowView[] drv)
        {
            bool isFirstTask = false;
            for (int i = 0; i < drv.Length; i++)
            {
                var tskIndex = drv[i]["taskindex"];
                Task tsk = EpmApplication.ActiveProject.Tasks[tskIndex];
                if (tsk.GetField(CustomFields.ScStopUpdates).Equals("0"))
                {
                    if (_objectsInProjects.SetCurrentPeregrineObject(tsk.UniqueID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber)))
                    {
                        // isFirstTask becomes true once the first leaf has been handled, so only
                        // one line per block carries the estimate.
                        if ((bool)drv[i]["issummary"] == false && !isFirstTask)
                        {
                            if (HasChanged(Convert.ToString(tsk.GetField(CustomFields.ScEstimatedWorkload)), Convert.ToString(_objectsInProjects.EstimatedWorkLoad), "EstimWorkload", tsk.ID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber), tsk.Name))
                            {
                                tsk.SetField(CustomFields.ScEstimatedWorkload, _objectsInProjects.EstimatedWorkLoad.ToString());
                            }
                            isFirstTask = true;
                        }
                        else
                        {
                            try
                            {
                                if (!tsk.Summary)
                                {
                                    if (HasChanged(Convert.ToString(tsk.GetField(CustomFields.ScEstimatedWorkload)), Convert.ToString(0), "EstimWorkload", tsk.ID, tsk.GetField(CustomFields.ScObjectType), tsk.GetField(CustomFields.ScObjectNumber), tsk.Name))
                                    {
                                        tsk.SetField(CustomFields.ScEstimatedWorkload, "0");
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// True only when the task has no resources and its Work, rounded to whole units, equals
        /// the estimate times the recalculation factor, also rounded. An unparseable estimate
        /// counts as 0, which then requires Work to round to 0. Example: estimate 2.5 and factor 60
        /// give 150, so Work 150.4 qualifies.
        /// </summary>
        private bool BoundaryConditionsFullFilled(Task tsk)
        {
                               double estimWorkload;
                               double.TryParse(tsk.GetField(CustomFields.ScEstimatedWorkload), out estimWorkload);
                               if (Math.Round((double)tsk.Work, 0) == Math.Round((estimWorkload * PeregrineController.GeneralSetting.Scworkrecalcfactor), 0) && string.IsNullOrEmpty(tsk.ResourceNames)) return true; else return false;
        }

        #endregion


        #region Helpers

        /// <summary>
        /// Returns false when both values are equal after null is replaced by "". On a difference
        /// it raises _updateItem and, for a non-empty field name, creates or updates the task's row
        /// keyed by task ID. A new row raises _updateCnt, so each task is counted once however many
        /// fields change. The sentinel "XXX" records the task without marking a column.
        /// </summary>
        private bool HasChanged(dynamic newItem, dynamic oldItem, string updField, int tskID, string tskObjType, string tskObjNr, string tskName)
        {
            // Only the presence of this mark matters later: StartProcess tests each column for a
            // non-empty value.
            const char check = '√';
            var strCheck = check.ToString(CultureInfo.InvariantCulture);

            if (oldItem == null) oldItem = string.Empty;
            if (newItem == null) newItem = string.Empty;
            if (oldItem.Equals(newItem))
            {
                return false;
            }

            _updateItem = true; //om alg. changedate aan te passen

            //toevoegen aan viewer indien nodig.
            if (updField != "")
            {
                var dRw = _taskChangesTable.Rows.Find(tskID);
                if (dRw == null)
                {
                    dRw = _taskChangesTable.NewRow();
                    dRw["TaskID"] = tskID;
                    dRw["ObjType"] = tskObjType;
                    dRw["ObjNr"] = tskObjNr;
                    dRw["TaskName"] = tskName;
                    if (updField != "XXX") dRw[updField] = strCheck;
                    _taskChangesTable.Rows.Add(dRw);
                    _updateCnt++;
                }
                else
                {
                    // An existing row keeps its earlier marks; only the identifying columns are
                    // rewritten with the latest values.
                    dRw["TaskID"] = tskID;
                    dRw["ObjType"] = tskObjType;
                    dRw["ObjNr"] = tskObjNr;
                    dRw["TaskName"] = tskName;
                    if (updField != "XXX") dRw[updField] = strCheck;
                }
            }
            return true;
        }

        /// <summary>
        /// TaskID is the primary key so Rows.Find can look rows up. The other column names must
        /// match the field names passed to HasChanged and the columns read in StartProcess.
        /// </summary>
        private void MakeChangesTable()
        {
            _taskChangesTable = new DataTable("TaskChanges");
            _taskChangesTable.Columns.Add("TaskID", typeof(Int32));
            _taskChangesTable.PrimaryKey = new[] { _taskChangesTable.Columns["TaskID"] };
            _taskChangesTable.Columns.Add("ObjType", typeof(String));
            _taskChangesTable.Columns.Add("ObjNr", typeof(String));
            _taskChangesTable.Columns.Add("TaskName", typeof(String));
            _taskChangesTable.Columns.Add("STA", typeof(String));
            _taskChangesTable.Columns.Add("ExecTeam", typeof(String));
            _taskChangesTable.Columns.Add("Status", typeof(String));
            _taskChangesTable.Columns.Add("RelationType", typeof(String));
            _taskChangesTable.Columns.Add("EstimWorkload", typeof(String));
            _taskChangesTable.Columns.Add("Release", typeof(String));
            _taskChangesTable.Columns.Add("ExecUsers", typeof(String));
            _taskChangesTable.Columns.Add("Priority", typeof(String));
            _taskChangesTable.Columns.Add("SteeringCommittee", typeof(String));
            _taskChangesTable.Columns.Add("WorkEntity", typeof(String));
            _taskChangesTable.Columns.Add("ImplementDate", typeof(String));
            _taskChangesTable.Columns.Add("RequiredByDate", typeof(String));
        }

        #endregion

    }
}
