// Stand-in for Microsoft Project's Application object: a plain in-memory MS Project application with projects, windows,
// views/tables/filters, options and the events the NORVOTOR add-in handles. A host (the example, the tests) opens projects
// and edits tasks through it; the Before... events go to the handlers first and a cancelled action is not done.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.Office.Interop.MSProject
{
    public class Application : _MSProject
    {
        private readonly Dictionary<string, PjField> _fields = new Dictionary<string, PjField>(StringComparer.OrdinalIgnoreCase)
        {
            { "Name", PjField.pjTaskName }, { "ID", PjField.pjTaskID }, { "Unique ID", PjField.pjTaskUniqueID },
            { "Start", PjField.pjTaskStart }, { "Finish", PjField.pjTaskFinish }, { "Resource Names", PjField.pjTaskResourceNames },
            { "Active", PjField.pjTaskActive }, { "Publish", PjField.pjTaskIsPublished }, { "Status Manager", PjField.pjTaskStatusManagerName }
        };
        /// <summary>
        /// FilterEdit accepts only these six tests here. Project's own FilterEdit also takes tests
        /// such as "is within", "is greater than or equal to" and "contains exactly".
        /// </summary>
        private static readonly string[] Tests = { "equals", "does not equal", "is greater than", "is less than", "contains", "does not contain" };
        private readonly Dictionary<string, object> _options = new Dictionary<string, object>();

        public Application(int localeId = 1033)
        {
            _localeId = localeId;
            Profiles = new ProfileList();
            Windows = new Windows(this);
        }

        private readonly int _localeId;
        public List<Project> Projects { get; } = new List<Project>();
        public Profiles Profiles { get; }
        public Windows Windows { get; }
        public Window ActiveWindow => Windows.ActiveWindow;
        public Project ActiveProject => ActiveWindow?.Project;
        public Selection ActiveSelection { get; private set; } = new TaskSelection(null);
        public Cell ActiveCell => new Cell(ActiveWindow?.SelectedTask);
        public bool Offline { get; set; }
        /// <summary>Macros of the global template, run by Run(name).</summary>
        public Dictionary<string, Action> Macros { get; } = new Dictionary<string, Action>();
        /// <summary>Enterprise resources of the server, by UniqueID (EnterpriseResourceGet adds one to the active project).</summary>
        public Dictionary<int, string> EnterpriseResources { get; } = new Dictionary<int, string>();

        public bool DisplayAlerts { get; set; } = true;
        public bool ScreenUpdating { get; set; } = true;
        public PjEnableCancelKey EnableCancelKey { get; set; } = PjEnableCancelKey.pjInterrupt;
        public string DefaultView { get; set; } = "Gantt Chart";
        public PjDateFormat DefaultDateFormat { get; set; } = PjDateFormat.pjDateDefault;
        public string UserName { get; set; } = Environment.UserName;
        public PjAssignmentUnits ShowAssignmentUnitsAs { get; set; }
        public PjCalculation Calculation { get; set; } = PjCalculation.pjAutomatic;
        public string TimeSeparator { get; set; } = ":";
        public int RecentFilesMaximum { get; set; } = 4;
        public bool EnableChangeHighlighting { get; set; } = true;
        public bool ShowWelcome { get; set; } = true;
        public bool AskToUpdateLinks { get; set; } = true;
        public bool CellDragAndDrop { get; set; } = true;
        public bool DefaultAutoFilter { get; set; }
        public bool DisplayEntryBar { get; set; } = true;
        public bool DisplayOLEIndicator { get; set; } = true;
        public bool DisplayPlanningWizard { get; set; } = true;
        public bool DisplayProjectGuide { get; set; }
        public bool DisplayRecentFiles { get; set; } = true;
        public bool DisplayScheduleMessages { get; set; } = true;
        public bool DisplayScrollBars { get; set; } = true;
        public bool DisplayStatusBar { get; set; } = true;
        public bool DisplayWindowsInTaskbar { get; set; }
        public bool DisplayWizardScheduling { get; set; } = true;
        public bool DisplayWizardUsage { get; set; } = true;
        public bool LoadLastFile { get; set; }
        public bool MoveAfterReturn { get; set; } = true;
        public bool PromptForSummaryInfo { get; set; }

        public event EProjectApp_NewProjectEventHandler NewProject;
        public event EProjectApp_WindowActivateEventHandler WindowActivate;
        public event EProjectApp_ProjectBeforeSave2EventHandler ProjectBeforeSave2;
        public event EProjectApp_ProjectBeforeTaskChange2EventHandler ProjectBeforeTaskChange2;
        public event EProjectApp_ProjectBeforeTaskDelete2EventHandler ProjectBeforeTaskDelete2;
        public event EProjectApp_ProjectBeforeAssignmentChangeEventHandler ProjectBeforeAssignmentChange;
        public event EProjectApp_ProjectBeforeAssignmentChange2EventHandler ProjectBeforeAssignmentChange2;
        public event EProjectApp_ProjectBeforeAssignmentDelete2EventHandler ProjectBeforeAssignmentDelete2;
        public event EProjectApp_ProjectBeforePublishEventHandler ProjectBeforePublish;
        public event EProjectApp_ConnectionStatusChangedEventHandler ConnectionStatusChanged;

        public int LocaleID() => _localeId;
        public bool IsOffline() => Offline || Profiles.ActiveProfile.ConnectionState == PjProfileConnectionState.pjProfileOffline;

        /// <summary>Declares an enterprise custom task field (as the server's enterprise global does) and returns its constant;
        /// a task reads <paramref name="unset"/> from it until it is set (a number field "0", a flag field "No").</summary>
        public PjField AddCustomField(string name, string unset = "")
        {
            if (!_fields.TryGetValue(name, out var f))
                _fields[name] = f = PjField.pjTaskEnterpriseText1 + _fields.Count;
            Unset[f] = unset;
            return f;
        }

        internal Dictionary<PjField, string> Unset { get; } = new Dictionary<PjField, string>();

        /// <summary>Creates a new project (NewProject event) or opens one from the active profile's server (with the project UID and the
        /// plan the server keeps for it), in its own window.</summary>
        public Project FileNew(string name = "Project1") => Open(new Project(this, name, null), true);

        /// <summary>
        /// Returns the opened project here, whereas the interop FileOpen returns a bool and takes
        /// further arguments such as Merge, Password and FormatID.
        /// </summary>
        public Project FileOpen(string name, bool readOnly = false)
        {
            var server = Profiles.ActiveProfile as ServerProfile;
            var pj = new Project(this, name, server?.ServerURL) { ReadOnly = readOnly };
            server?.Load(pj);
            pj.Type = pj.ServerURL == null ? PjProjectType.pjProjectTypeNonEnterprise
                : readOnly ? PjProjectType.pjProjectTypeEnterpriseReadOnly : PjProjectType.pjProjectTypeEnterpriseCheckedOut;
            return Open(pj, false);
        }

        private Project Open(Project pj, bool isNew)
        {
            Projects.Add(pj);
            if (isNew) NewProject?.Invoke(pj);
            Windows.Add(new Window(pj, pj.CurrentView ?? DefaultView));
            return pj;
        }

        internal void OnWindowActivate(Window w) => WindowActivate?.Invoke(w);

        /// <summary>Saves the active project unless a ProjectBeforeSave2 handler cancels.</summary>
        public bool FileSave()
        {
            var pj = ActiveProject;
            var info = new EventInfo();
            ProjectBeforeSave2?.Invoke(pj, false, info);
            if (info.Cancel) return false;
            pj.Saved = true;
            (Profiles.ActiveProfile as ServerProfile)?.Keep(pj);
            return true;
        }

        /// <summary>Publishes the active project unless a ProjectBeforePublish handler cancels.</summary>
        public bool Publish()
        {
            var pj = ActiveProject;
            var cancel = false;
            ProjectBeforePublish?.Invoke(pj, ref cancel);
            if (cancel) return false;
            pj.Published = DateTime.Now;
            return true;
        }

        /// <summary>Switches the active profile between online and offline (ConnectionStatusChanged).</summary>
        public void SetOnline(bool online)
        {
            Offline = !online;
            ConnectionStatusChanged?.Invoke(online);
        }

        internal bool BeforeTaskChange(Task tsk, PjField field, object value)
        {
            var info = new EventInfo();
            ProjectBeforeTaskChange2?.Invoke(tsk, field, value, info);
            return !info.Cancel;
        }

        internal bool BeforeTaskDelete(Task tsk)
        {
            var info = new EventInfo();
            ProjectBeforeTaskDelete2?.Invoke(tsk, info);
            return !info.Cancel;
        }

        internal bool BeforeAssignmentChange(Assignment asg, PjAssignmentField field, object value)
        {
            var cancel = false;
            ProjectBeforeAssignmentChange?.Invoke(asg, field, value, ref cancel);
            var info = new EventInfo { Cancel = cancel };
            ProjectBeforeAssignmentChange2?.Invoke(asg, field, value, info);
            return !info.Cancel;
        }

        internal bool BeforeAssignmentDelete(Assignment asg)
        {
            var info = new EventInfo();
            ProjectBeforeAssignmentDelete2?.Invoke(asg, info);
            return !info.Cancel;
        }

        /// <summary>Selects every task shown in the active window (its view's filter applied).</summary>
        public bool SelectAll()
        {
            ActiveSelection = new TaskSelection(ActiveWindow?.VisibleTasks().ToList());
            return true;
        }

        public void Run(string macro)
        {
            if (!Macros.TryGetValue(macro, out var action))
                throw new ArgumentException("The macro '" + macro + "' cannot be found.");
            action();
        }

        public bool EnterpriseResourceGet(object resource)
        {
            var id = Convert.ToInt32(resource);
            if (!EnterpriseResources.TryGetValue(id, out var name))
                throw new ArgumentException("The enterprise resource " + id + " does not exist.");
            ((ResourceList)ActiveProject.Resources).Add(name, true, id);
            return true;
        }

        #region Options dialogs: each call keeps the arguments that are not Type.Missing
        public object Option(string dialog, int position) => _options.TryGetValue(dialog + "." + position, out var v) ? v : null;
        /// <summary>
        /// The option methods only store their arguments under the dialog name and position, for
        /// Option to read back. Unlike Project's option methods, they change no other property
        /// here; for example, OptionsCalculation leaves Calculation as it was.
        /// </summary>
        private bool Options(string dialog, object[] args)
        {
            for (var i = 0; i < args.Length; i++)
                if (args[i] != Type.Missing && args[i] != null)
                    _options[dialog + "." + i] = args[i];
            return true;
        }
        public bool OptionsSave(params object[] args) => Options("OptionsSave", args);
        public bool OptionsViewEx(params object[] args) => Options("OptionsViewEx", args);
        public bool OptionsSchedule(params object[] args) => Options("OptionsSchedule", args);
        public bool OptionsGeneralEx(params object[] args) => Options("OptionsGeneralEx", args);
        public bool OptionsCalculation(params object[] args) => Options("OptionsCalculation", args);
        public bool OptionsEditEx(params object[] args) => Options("OptionsEditEx", args);
        public bool OptionsInterfaceEx(params object[] args) => Options("OptionsInterfaceEx", args);
        public bool OptionsSecurityEx(params object[] args) => Options("OptionsSecurityEx", args);
        public bool OptionsWorkgroup(params object[] args) => Options("OptionsWorkgroup", args);
        #endregion

        #region _MSProject
        /// <summary>
        /// Only the task fields in _fields, plus those added by AddCustomField, are known here. The
        /// interop method also resolves resource, assignment and project fields and every built-in
        /// task field.
        /// </summary>
        public PjField FieldNameToFieldConstant(string FieldName, PjFieldType FieldType = PjFieldType.pjTask)
        {
            if (FieldType != PjFieldType.pjTask || !_fields.TryGetValue(FieldName, out var f))
                throw new ArgumentException("The field '" + FieldName + "' does not exist.");
            return f;
        }

        /// <summary>
        /// TaskFilter, Parent, NewName, NewFieldName and Operation are ignored here. Each call with
        /// a FieldName just appends one more condition, with no And/Or joining, and the filter
        /// cannot be renamed.
        /// </summary>
        public bool FilterEdit(object Name, object TaskFilter = null, object Create = null, object OverwriteExisting = null, object Parent = null,
            object NewName = null, object FieldName = null, object NewFieldName = null, object Test = null, object Value = null,
            object Operation = null, object ShowInMenu = null, object ShowSummaryTasks = null)
        {
            if (Test != null && !Tests.Contains((string)Test))
                throw new ArgumentException("The test '" + Test + "' is not valid.");
            var field = FieldName == null ? (PjField?)null : FieldNameToFieldConstant((string)FieldName);
            var filters = (Filters)ActiveProject.TaskFilters;
            var filter = filters.Find((string)Name);
            if (filter == null || Flag(OverwriteExisting))
            {
                if (filter == null && !Flag(Create)) throw new ArgumentException("The filter '" + Name + "' does not exist.");
                filters.Remove(filter);
                filters.Add(filter = new Filter { Name = (string)Name });
            }
            if (field.HasValue) filter.Conditions.Add(Tuple.Create(field.Value, (string)Test ?? "equals", Convert.ToString(Value)));
            if (ShowInMenu != null) filter.ShowInMenu = (bool)ShowInMenu;
            if (ShowSummaryTasks != null) filter.ShowSummaryTasks = (bool)ShowSummaryTasks;
            return true;
        }

        /// <summary>
        /// TaskTable, NewName, NewFieldName, Title, Width and Align are ignored here. A field is
        /// appended with no title, width or alignment, and the table cannot be renamed.
        /// </summary>
        public bool TableEdit(object Name, object TaskTable = null, object Create = null, object OverwriteExisting = null, object NewName = null,
            object FieldName = null, object NewFieldName = null, object Title = null, object Width = null, object Align = null,
            object ShowInMenu = null, object LockFirstColumn = null)
        {
            var tables = (Tables)ActiveProject.TaskTables;
            var table = tables.Find((string)Name);
            if (table == null || Flag(OverwriteExisting))
            {
                if (table == null && !Flag(Create)) throw new ArgumentException("The table '" + Name + "' does not exist.");
                tables.Remove(table);
                tables.Add(table = new TaskTable { Name = (string)Name });
            }
            if (FieldName != null) table.Fields.Add(FieldNameToFieldConstant((string)FieldName));
            if (ShowInMenu != null) table.ShowInMenu = (bool)ShowInMenu;
            if (LockFirstColumn != null) table.LockFirstColumn = (bool)LockFirstColumn;
            return true;
        }

        /// <summary>
        /// NewName and Group are ignored here, so a view cannot be renamed or given a group. Screen
        /// is only stored.
        /// </summary>
        public bool ViewEditSingle(object Name, object Create = null, object NewName = null, object Screen = null, object ShowInMenu = null,
            object HighlightFilter = null, object Table = null, object Filter = null, object Group = null)
        {
            var views = ActiveProject.Views;
            var view = views.Find((string)Name);
            if (view == null)
            {
                if (!Flag(Create)) throw new ArgumentException("The view '" + Name + "' does not exist.");
                views.Add(view = new View { Name = (string)Name });
            }
            if (Table != null && ((Tables)ActiveProject.TaskTables).Find((string)Table) == null) throw new ArgumentException("The table '" + Table + "' does not exist.");
            if (Filter != null && ((Filters)ActiveProject.TaskFilters).Find((string)Filter) == null) throw new ArgumentException("The filter '" + Filter + "' does not exist.");
            if (Screen != null) view.Screen = (PjViewScreen)Screen;
            if (ShowInMenu != null) view.ShowInMenu = (bool)ShowInMenu;
            if (HighlightFilter != null) view.HighlightFilter = (bool)HighlightFilter;
            if (Table != null) view.Table = (string)Table;
            if (Filter != null) view.Filter = (string)Filter;
            return true;
        }

        /// <summary>
        /// SinglePane and Toggle are ignored here.
        /// </summary>
        public bool ViewApply(object Name, object SinglePane = null, object Toggle = null)
        {
            ActiveWindow.ApplyView((string)Name);
            return true;
        }

        /// <summary>
        /// ShowDialog and Visible are ignored here.
        /// </summary>
        public bool WindowNewWindow(object Project = null, object View = null, object ShowDialog = null, object Visible = null)
        {
            var pj = (Project)Project ?? ActiveProject;
            Windows.Add(new Window(pj, (string)View ?? pj.CurrentView));
            return true;
        }
        #endregion

        private static bool Flag(object o) => o != null && o != Type.Missing && Convert.ToBoolean(o);
    }
}
