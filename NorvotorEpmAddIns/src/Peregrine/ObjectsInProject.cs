/*
 * Keeps an in-memory table of the links between project tasks and Peregrine objects for one
 * project, plus a set of fields describing one selected object. LoadPeregrineObjectsByProjectId
 * must run first, because every lookup, MarkAsNew, both sync methods and UpdateHiddenObject read
 * the table it loads. Callers check links with the lookup methods and flag the rows still backed
 * by a task with TaskStillExists. They then push pending changes with SyncronizePeregrineObjects
 * and remove unflagged links with SynchronizeDeletedObjectsInProject. SetCurrentPeregrineObject
 * copies one row into the fields, while Insert writes the fields straight to the facade without
 * touching the table.
 */
using System;
using System.Data;
using System.Linq;
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Addins.WSFacade;
using Norvotor.Epm.Common;
using Norvotor.Epm.Entities.Peregrine;

namespace Norvotor.Epm.Addins.Peregrine
{
    /// <summary>
    /// Holds one selected object's values in plain fields and a table of all links for the loaded
    /// project, and does all persistence through PeregrineFacade against
    /// EpmApplication.InstanceUrl.
    /// </summary>
    public class ObjectsInProject
    {
        #region Private Members
        private Guid _projectId;
        private string _peregrineId;
        private string _objectType;
        private int _projectTaskUniqueId;
        private bool _imported;
        private bool _hidden;
        /// <summary>
        /// Table filled by LoadPeregrineObjectsByProjectId and null until then; rows added, flagged
        /// or changed here stay local until a sync method sends them.
        /// </summary>
        private ObjectsInProjectDataTable _dv;
        private string _description;
        private string _status;
        private DateTime? _requestDate;
        private string _coordinationTeam;
        private string _coordinationWorkEntity;
        private string _coordinationWorkEntityDescription;
        private string _coordinatorName;
        private string _relationType;
        private string _priority;
        private string _strategicFileId;
        private string _tacticalFileId;
        private string _tacticAlactivityCode;
        private string _domain;
        private string _system;
        private string _subSystem;
        private decimal _estimatedWorkLoad;
        private string _steeringCommitteeDescription;
        private DateTime? _decidedOn;
        private string _executionTeam;
        private string _exectutionWorkEntity;
        private string _executionWorkEntityDescription;
        private string _executionUserName;
        private string _release;
        private string _uoc;
        /// <summary>
        /// Holds 0 or 1, set inversely from the row's IsValid column in SetCurrentPeregrineObject.
        /// </summary>
        private int _toBeArchived;
        /// <summary>
        /// Exposed as TimeStampStatusUpdate and filled from the TimeStampLastUpdate column.
        /// </summary>
        private DateTime? _timestampLastUpdate;
        private DateTime? _implementationDate;
        private DateTime? _requiredByDate;
        #endregion

        #region Public Properties
        public Guid ProjectID
        {
            get { return _projectId; }
            set { _projectId = value; }
        }
        public string PeregrineID
        {
            get { return _peregrineId; }
            set { _peregrineId = value; }
        }

        public string ObjectType
        {
            get { return _objectType; }
            set { _objectType = value; }
        }

        public int ProjectTaskUniqueID
        {
            get { return _projectTaskUniqueId; }
            set { _projectTaskUniqueId = value; }
        }

        public bool Imported
        {
            get { return _imported; }
            set { _imported = value; }
        }

        public bool Hidden
        {
            get { return _hidden; }
            set { _hidden = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public DateTime? RequestDate
        {
            get { return _requestDate; }
            set { _requestDate = value; }
        }

        public string CoordinationTeam
        {
            get { return _coordinationTeam; }
            set { _coordinationTeam = value; }
        }

        public string CoordinationWorkEntity
        {
            get { return _coordinationWorkEntity; }
            set { _coordinationWorkEntity = value; }
        }

        public string CoordinationWorkEntityDescription
        {
            get { return _coordinationWorkEntityDescription; }
            set { _coordinationWorkEntityDescription = value; }
        }

        public string CoordinatorName
        {
            get { return _coordinatorName; }
            set { _coordinatorName = value; }
        }

        public string RelationType
        {
            get { return _relationType; }
            set { _relationType = value; }
        }

        public string Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        public string StrategicFileID
        {
            get { return _strategicFileId; }
            set { _strategicFileId = value; }
        }

        public string TacticalFileID
        {
            get { return _tacticalFileId; }
            set { _tacticalFileId = value; }
        }

        public string TacticalActivityCode
        {
            get { return _tacticAlactivityCode; }
            set { _tacticAlactivityCode = value; }
        }

        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        public string System
        {
            get { return _system; }
            set { _system = value; }
        }

        public string SubSystem
        {
            get { return _subSystem; }
            set { _subSystem = value; }
        }

        public decimal EstimatedWorkLoad
        {
            get { return _estimatedWorkLoad; }
            set { _estimatedWorkLoad = value; }
        }

        public string SteeringCommitteeDescription
        {
            get { return _steeringCommitteeDescription; }
            set { _steeringCommitteeDescription = value; }
        }

        public DateTime? DecidedOn
        {
            get { return _decidedOn; }
            set { _decidedOn = value; }
        }

        public string ExecutionTeam
        {
            get { return _executionTeam; }
            set { _executionTeam = value; }
        }

        public string ExectutionWorkEntity
        {
            get { return _exectutionWorkEntity; }
            set { _exectutionWorkEntity = value; }
        }

        public string ExecutionWorkEntityDescription
        {
            get { return _executionWorkEntityDescription; }
            set { _executionWorkEntityDescription = value; }
        }

        public string ExecutionUserName
        {
            get { return _executionUserName; }
            set { _executionUserName = value; }
        }

        /// <summary>
        /// Filled from the row's ReleaseIdSubscription column.
        /// </summary>
        public string Release
        {
            get { return _release; }
            set { _release = value; }
        }
        public string UOC
        {
            get { return _uoc; }
            set { _uoc = value; }
        }
        

        public DateTime? ImplementationDate
        {
            get { return _implementationDate; }
            set { _implementationDate = value; }
        }

        /// <summary>
        /// Reads and writes the same field that SetCurrentPeregrineObject fills from
        /// TimeStampLastUpdate.
        /// </summary>
        public DateTime? TimeStampStatusUpdate
        {
            get { return _timestampLastUpdate; }
            set { _timestampLastUpdate = value; }
        }

		public DateTime? RequiredByDate
		{
			get { return _requiredByDate; }
			set { _requiredByDate = value; }
		}

        /// <summary>
        /// 1 when the loaded row had IsValid false, 0 when it was true or null (Init's default).
        /// </summary>
        public int ToBeArchived
        {
            get { return _toBeArchived; }
            set { _toBeArchived = value; }
        }

     
        #endregion

        #region Public Methods
        /// <summary>
        /// Resets the identity fields to Guid.Empty, empty strings, 0 and false, and the
        /// descriptive fields to null. It leaves the loaded table alone. SetCurrentPeregrineObject
        /// calls it first, so a column that is null on the new row does not keep a value from the
        /// previously selected object.
        /// </summary>
        public void Init()
        {
            _projectId = Guid.Empty;
            _peregrineId = "";
            _objectType = "";
            _projectTaskUniqueId = 0;
            _imported = false;
            _hidden = false;
            _description = null;
            _status = null;
            _requestDate = null;
            _coordinationTeam = null;
            _coordinationWorkEntity = null;
            _coordinationWorkEntityDescription = null;
            _coordinationWorkEntityDescription = null;
            _coordinatorName = null;
            _relationType = null;
            _priority = null;
            _strategicFileId = null;
            _tacticalFileId = null;
            _tacticAlactivityCode = null;
            _domain = null;
            _system = null;
            _subSystem = null;
            _estimatedWorkLoad = 0;
            _steeringCommitteeDescription = null;
            _decidedOn = null;
            _executionTeam = null;
            _exectutionWorkEntity = null;
            _executionWorkEntityDescription = null;
            _executionUserName = null;
            _release = null;
            _uoc = null;
            _implementationDate = null;
            _timestampLastUpdate = null;
            _toBeArchived = 0;
            _requiredByDate = null;
        }

        /// <summary>
        /// Sends the current field values plus the process user's name to the facade. No row is
        /// added to the table, so the lookups here do not see this link until the project is loaded
        /// again.
        /// </summary>
        public void Insert()
        {
            PeregrineFacade.InsertObjectInProject(EpmApplication.InstanceUrl, _projectId, _peregrineId, _objectType,
                                                  _projectTaskUniqueId, _imported, _hidden, Environment.UserName);
        }

        /// <summary>
        /// Appends a row in the Added state with Imported true and Hidden false. It reaches the
        /// server only when SyncronizePeregrineObjects runs later.
        /// </summary>
        public void MarkAsNew(Guid projectId, string peregrineId, string objectType, int projectTaskUniqueId)
        {
            var objectInProject = _dv.NewObjectsInProjectRow();
            objectInProject.ProjectId = projectId;
            objectInProject.PeregrineId = peregrineId;
            objectInProject.ObjectType = objectType;
            objectInProject.ProjectTaskUniqueId = projectTaskUniqueId;
            objectInProject["Imported"] = true;
            objectInProject["Hidden"] = false;
            objectInProject.user = Environment.UserName;
            _dv.Rows.Add(objectInProject);  
        }

        /// <summary>
        /// Walks every row and sends Added and Modified rows through InsertObjectInProject, so that
        /// one call serves both new and changed links. Deleted rows go to DeleteObjectInProject,
        /// and Unchanged rows are skipped. AcceptChanges is not called afterwards, so a second call
        /// sends the same rows again.
        /// </summary>
        public void SyncronizePeregrineObjects()
        {
            foreach (var objectinproject in _dv)
            {
                // Modified rows include those whose Hidden flag UpdateHiddenObject changed on a
                // loaded row.
                if (objectinproject.RowState == DataRowState .Added|| objectinproject.RowState==DataRowState.Modified)
                {
                    PeregrineFacade.InsertObjectInProject(EpmApplication.InstanceUrl, objectinproject.ProjectId, objectinproject.PeregrineId, objectinproject.ObjectType, (int)objectinproject.ProjectTaskUniqueId, (bool)objectinproject["Imported"], (bool)objectinproject["Hidden"], Environment.UserName);
                }
                if (objectinproject.RowState == DataRowState.Deleted)
                {
                PeregrineFacade.DeleteObjectInProject(EpmApplication.InstanceUrl, objectinproject.ProjectId, objectinproject.PeregrineId, objectinproject.ObjectType, objectinproject.ProjectTaskUniqueId);
                }
            }
        }

        /// <summary>
        /// Replaces the table with the project's links from the facade, adds three local columns,
        /// and returns the row count, which is 0 for a project with no links.
        /// </summary>
        public int LoadPeregrineObjectsByProjectId(Guid projectId)
        {
            _dv = new ObjectsInProjectDataTable();
            _dv = PeregrineFacade.GetObjectsOnProjectByProjectId(EpmApplication.InstanceUrl, projectId);
            // Adding a column with a default value fills the existing rows with it. So every
            // loaded row starts with StillExists false and counts as gone until TaskStillExists
            // marks it.
            var columns= new DataColumn("StillExists",typeof(bool));
            columns.DefaultValue = false;
            _dv.Columns.Add(columns);
            var columns2 = new DataColumn("IsNew", typeof(bool));
            columns2.DefaultValue = false;
            _dv.Columns.Add(columns2);
            // Plain column with no default, so loaded rows hold null here.
            _dv.Columns.Add("User",typeof(string));
            return _dv.Rows.Count;
        }

        

        /// <summary>
        /// True when at least one row matches the task id, Peregrine id and the
        /// PeregrineObjectsObjectType column. DefaultIfEmpty().FirstOrDefault() yields null when
        /// nothing matches. For example, with rows for task 12 only, a call with task 13 returns
        /// false.
        /// </summary>
        public bool PeregrineTaskAlreadyInProject(int taskUniqueId, string peregrineId, string peregrineType)
        {
            var v =
                _dv.Where(d => d.ProjectTaskUniqueId == taskUniqueId && d.PeregrineId == peregrineId && d.PeregrineObjectsObjectType == peregrineType).
                    DefaultIfEmpty().
                    FirstOrDefault();
            return (v != null);
        }

        /// <summary>
        /// Ignores the task id. The first row with this Peregrine id and type decides, and the
        /// result is false when there is no such row or its Hidden column is false.
        /// </summary>
        public bool PeregrineTaskHidden(string peregrineId, string peregrineType)
        {
            var v =
                _dv.Where(
                    d => d.PeregrineId == peregrineId && d.PeregrineObjectsObjectType == peregrineType)
                    .DefaultIfEmpty().FirstOrDefault();
            return v != null && ((bool)v["Hidden"]);
        }

        /// <summary>
        /// Marks the first matching row whose Imported column is true. Rows that were not imported
        /// are never marked, so SynchronizeDeletedObjectsInProject treats them as gone.
        /// </summary>
        public void TaskStillExists(int taskUniqueId, string peregrineId, string peregrineType)
        {
            var v =
                _dv.Where(
                    d =>
                    d.ProjectTaskUniqueId == taskUniqueId && d.PeregrineId == peregrineId &&
                    d.PeregrineObjectsObjectType == peregrineType && (bool)d["Imported"])
                    .DefaultIfEmpty().FirstOrDefault();
            if (v != null)
            {
                // The state is read before the write, because setting StillExists turns an
                // Unchanged row into Modified.
                var state = v.RowState;
                v["StillExists"] = true;
                // Accepting only formerly Unchanged rows keeps the flag from making them Modified,
                // so SyncronizePeregrineObjects does not resend them. Rows already Added or
                // Modified keep their state and their pending write.
                if (state == DataRowState.Unchanged)
                    v.AcceptChanges();
            }
        }

        /// <summary>
        /// Deletes through the facade every row whose StillExists is still false and returns how
        /// many delete calls it made. Run it only after TaskStillExists has been called for every
        /// task present. Otherwise every loaded link is deleted, because the flag defaults to
        /// false.
        /// </summary>
        public int SynchronizeDeletedObjectsInProject()
        {
            try
            {

                int deletedcount = 0;
                foreach (var objectinproject in _dv)
                {
                    if (!(bool) objectinproject["StillExists"])
                    {
                        // Identifies the link by the PeregrineObjectsNumber and
                        // PeregrineObjectsObjectType columns, not by PeregrineId and ObjectType.
                        // The row itself stays in the table.
                        PeregrineFacade.DeleteObjectInProject(EpmApplication.InstanceUrl, objectinproject.ProjectId,
                                                              objectinproject.PeregrineObjectsNumber,
                                                              objectinproject.PeregrineObjectsObjectType,
                                                              objectinproject.ProjectTaskUniqueId);
                        deletedcount += 1;
                    }
                }
                return deletedcount;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as 0, even if some deletions already went
                // through before it.
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory,ex);
                return 0;
            }
        }

        /// <summary>
        /// Finds a row by task id, the ObjectType column and Peregrine id, and loads it into the
        /// fields. It returns false and leaves the fields untouched when there is no match.
        /// ProjectID, ObjectType, task id, Imported and Hidden are not copied, so Init leaves them
        /// at Guid.Empty, "", 0 and false. UpdateHiddenObject therefore does nothing after this
        /// call unless ProjectID is set again.
        /// </summary>
        public bool SetCurrentPeregrineObject(int taskUniqueId, string objectType, string objectNr)
        {
            var v =
                _dv.Where(d => d.ProjectTaskUniqueId == taskUniqueId && d.ObjectType == objectType && d.PeregrineId == objectNr)
                .DefaultIfEmpty().FirstOrDefault();
            if (v != null)
            {
                Init();
                // Each column is copied only when it is not null, so a null column keeps Init's
                // default rather than the typed accessor throwing.
                if(!v.IsDescriptionNull())
                _description = v.Description;
                if(!v.IsStatusNull())
                _status = v.Status;
                if(!v.IsRequestDateNull())
                _requestDate = v.RequestDate;
                if(!v.IsCoordinationTeamNull())
                _coordinationTeam = v.CoordinationTeam;
                if(!v.IsCoordinationWorkEntityNull())
                _coordinationWorkEntity = v.CoordinationWorkEntity;
                if (!v.IsCoordinationWorkEntityDescriptionNull())
                _coordinationWorkEntityDescription = v.CoordinationWorkEntityDescription;
                if(!v.IsCoordinatorNameNull())
                _coordinatorName = v.CoordinatorName;
                if(!v.IsRelationTypeNull())
                _relationType = v.RelationType;
                if(!v.IsPriorityNull())
                _priority = v.Priority;
                if(!v.IsStrategicFileIDNull())
                _strategicFileId = v.StrategicFileID;
                if(!v.IsTacticalFileIDNull())
                _tacticalFileId = v.TacticalFileID;
                if(!v.IsTacticalActivityCodeNull())
                _tacticAlactivityCode = v.TacticalActivityCode;
                if(!v.IsDomainNull())
                _domain = v.Domain;
                if(!v.IsSystemNull())
                _system = v.System;
                if(!v.IsSubSystemNull())
                _subSystem = v.SubSystem;
                if(!v.IsEstimatedWorkLoadNull())
                _estimatedWorkLoad = v.EstimatedWorkLoad;
                if(!v.IsSteeringCommitteeDescriptionNull())
                _steeringCommitteeDescription = v.SteeringCommitteeDescription;
                if(!v.IsDecidedOnNull())
                _decidedOn = v.DecidedOn;
                if(!v.IsExecutionTeamNull())
                _executionTeam = v.ExecutionTeam;
                if(!v.IsExectutionWorkEntityNull())
                _exectutionWorkEntity = v.ExectutionWorkEntity;
                if(!v.IsExecutionWorkEntityDescriptionNull())
                _executionWorkEntityDescription = v.ExecutionWorkEntityDescription;
                if(!v.IsExecutionUserNameNull())
                _executionUserName = v.ExecutionUserName;
                if(!v.IsReleaseIdSubscriptionNull())
                _release = v.ReleaseIdSubscription;
				if (!v.IsRequiredByDateNull())
					_requiredByDate = v.RequiredByDate;
                if(!v.IsUOCNull())
                _uoc = v.UOC;
                if(!v.IsImplementationDateNull())
                _implementationDate = v.ImplementationDate;
                if(!v.IsTimeStampLastUpdateNull())
                _timestampLastUpdate = v.TimeStampLastUpdate;
                if(!v.IsPeregrineIdNull())
                    _peregrineId = v.PeregrineId;
                // Inverts the flag, so IsValid true gives 0 and false gives 1.
                if(!v.IsIsValidNull())
				_toBeArchived = v.IsValid ?0:1;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the current Hidden value to the row matching ObjectType and PeregrineID, compared
        /// without regard to case and regardless of task. It does nothing while ProjectID is
        /// Guid.Empty.
        /// </summary>
        public void UpdateHiddenObject()
        {
            if (ProjectID == Guid.Empty)
                return;
            var v=
                _dv.FirstOrDefault(o => o.ObjectType.Equals(ObjectType,StringComparison.OrdinalIgnoreCase) && o.PeregrineId .Equals(PeregrineID,StringComparison.OrdinalIgnoreCase));
            if (v == null)
            {
                // No link exists yet, so a row is added with task id -1 to hold only the hidden
                // state.
                MarkAsNew(ProjectID,PeregrineID,ObjectType,-1);
                // The second pass finds the row just added and sets its Hidden column. The row
                // stays Added and is sent by SyncronizePeregrineObjects.
                UpdateHiddenObject();
            }
            else
                v["Hidden"] = Hidden;
        }
        #endregion
    }
}
