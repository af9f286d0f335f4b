/*
 * Holds one project's Peregrine settings in fields behind properties. LoadByProjectID fetches a
 * settings table through PeregrineFacade and copies its first row into the fields.
 * SaveProjectSettings sends every field back in one call, and InitSettings resets most of the
 * fields to their defaults. The properties can be changed between a load and a save, and a save
 * writes the current field values.
 */
using System;
using Norvotor.Epm.Addins.WSFacade;
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Entities.Peregrine;

namespace Norvotor.Epm.AddIns.Peregrine
{
    public class PeregrineProjectSettings
    {
        #region Members
        private Guid _projectid;
        private string _projectname;        
        private decimal _deffilterid;
        private bool _milestonesonly;                
        private int _insertposition;
        private int _importusers;        
        private bool _createdependencies;
        private bool _missing;
        private int _updateusers;

        /// <summary>
        /// Keeps the table from the last LoadByProjectID; only its first row is ever read.
        /// </summary>
        private ProjectSettingsDataTable _dv;

        #endregion

        #region Properties
        public Guid ProjectID
        {
            get { return _projectid; }
            set { _projectid = value; }
        }
        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName
        {
            get { return _projectname; }
            set { _projectname = value; }
        }
        /// <summary>
        /// DefFilterID
        /// </summary>
        public decimal DefFilterID
        {
            get { return _deffilterid; }
            set { _deffilterid = value; }
        }
        /// <summary>
        /// MileStonsOnly
        /// </summary>
        public bool MileStonesOnly
        {
            get { return _milestonesonly; }
            set { _milestonesonly = value; }
        }
        /// <summary>
        /// InsertPosition
        /// </summary>
        public int InsertPosition
        {
            get { return _insertposition; }
            set { _insertposition = value; }
        }
        /// <summary>
        /// ImportUsers
        /// </summary>
        public int ImportUsers
        {
            get { return _importusers; }
            set { _importusers = value; }
        }
        /// <summary>
        /// CreateDependencies
        /// </summary>
        public bool CreateDependencies
        {
            get { return _createdependencies; }
            set { _createdependencies = value; }
        }
        /// <summary>
        /// UpdateUsers
        /// </summary>
        public int UpdateUsers
        {
            get { return _updateusers; }
            set { _updateusers = value; }
        }
        public bool Missing
        {
            get { return _missing; }
            set { _missing = value; }
        }
        #endregion
        #region Methods
        internal void LoadByProjectID(Guid projid)
        {
            _dv = PeregrineFacade.GetSettingsByProjectId(EpmApplication.InstanceUrl, projid);
            // Only row 0 is copied, and any further rows in the result are ignored.
            _createdependencies = _dv[0].CreateDependencies;
            _deffilterid = _dv[0].DefFilterId;
            _importusers = _dv[0].ImportUsers;
            _insertposition = _dv[0].InsertPosition;
            _milestonesonly = _dv[0].MileStonesOnly;
            // Overwrites the id with the one the server returned, which is the id
            // SaveProjectSettings later sends.
            _projectid = _dv[0].ProjectId;
            _projectname = _dv[0].ProjectName;
            _updateusers = _dv[0].UpdateUsers;
            _missing = _dv[0].Missing;
        }

        /// <summary>
        /// Initialized the settings
        /// </summary>
        internal void InitSettings()
        {
            // Resets every field except _missing, which keeps its last loaded or assigned value.
            _createdependencies = false;
            _deffilterid = default(decimal);
            _importusers = 0;
            _insertposition = 0;
            _milestonesonly = false;
            _projectid = Guid.Empty;
            _projectname = "";
            _updateusers = 0;
        }

        internal void SaveProjectSettings()
        {
            // Sends all nine fields, so a save needs a prior load or ProjectID set by hand to name
            // the right project.
            PeregrineFacade.UpdateProjectSettings(EpmApplication.InstanceUrl, _projectid, _projectname, _deffilterid, _milestonesonly, _insertposition, _importusers, _createdependencies, _updateusers, _missing);
        }
        #endregion
    }
}
