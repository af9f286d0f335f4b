// Stand-in for Microsoft Project's document objects (Project, Task, Resource, Assignment, Window, View, Table, Filter,
// Profile, Selection, Cell and their collections): the in-memory model behind the stand-in Application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.MSProject
{
    /// <summary>
    /// Holds a plan in memory. Project owns the ordered task rows and hands out unique IDs, and
    /// task IDs are renumbered by position after every insert, delete or copied plan. SetField,
    /// task deletes, and assignment adds and deletes first ask the application's Before hooks, and
    /// they stop when a hook declines. Windows keeps activation order, so its last entry is the
    /// active window and gives the project's current view. A server profile maps plan names to
    /// project GUIDs and keeps saved projects, which a later load copies into the new project.
    /// </summary>
    public class Project
    {
        private readonly List<ProjectTask> _tasks = new List<ProjectTask>();
        private int _nextUid = 1;

        internal Project(Application app, string name, string serverUrl)
        {
            Application = app;
            Name = name;
            ServerURL = serverUrl;
            ProjectGuid = serverUrl == null ? Guid.Empty : Guid.NewGuid();
            ProjectSummaryTask = new ProjectTask(this, 0, name) { ID = 0, OutlineLevel = 0 };
            Tasks = new TaskList(this);
            Resources = new ResourceList(this);
        }

        public Application Application { get; }
        public string Name { get; set; }
        public string ServerURL { get; }
        public Guid ProjectGuid { get; set; }
        public PjProjectType Type { get; set; } = PjProjectType.pjProjectTypeNonEnterprise;
        public bool ReadOnly { get; set; }
        public bool Saved { get; set; } = true;
        public DateTime? Published { get; set; }
        public Tasks Tasks { get; }
        public Resources Resources { get; }
        public Task ProjectSummaryTask { get; }
        public Views Views { get; } = new Views();
        public Tables TaskTables { get; } = new Tables();
        public Filters TaskFilters { get; } = new Filters();
        public string CurrentView => Application.Windows.Cast<Window>().LastOrDefault(w => w.Project == this)?.View;
        public string GetServerProjectGuid() => ProjectGuid == Guid.Empty ? string.Empty : ProjectGuid.ToString("B").ToUpperInvariant();

        internal List<ProjectTask> TaskRows => _tasks;

        /// <summary>Takes over the tasks (fields, outline, dates, work) and the team of the plan as the server keeps it.</summary>
        internal void CopyPlan(Project saved)
        {
            foreach (Resource r in saved.Resources) ((ResourceList)Resources).Add(r.Name, (bool)r.Enterprise, r.UniqueID);
            _tasks.AddRange(saved.TaskRows.Select(t => new ProjectTask(this, t)));
            _nextUid = saved._nextUid;
            Renumber();
        }
        internal int NextUid() => _nextUid++;
        internal void Renumber() { for (var i = 0; i < _tasks.Count; i++) _tasks[i].ID = i + 1; }

        // Options of the project (File > Options, Project Information)
        public PjPlacement CurrencySymbolPosition { get; set; }
        public string CurrencyCode { get; set; } = "EUR";
        public string CurrencySymbol { get; set; } = "€";
        public short CurrencyDigits { get; set; } = 2;
        public object DefaultStartTime { get; set; } = "8:00";
        public object DefaultFinishTime { get; set; } = "17:00";
        public PjColor HyperlinkColor { get; set; } = PjColor.pjBlue;
        public PjColor FollowedHyperlinkColor { get; set; } = PjColor.pjPurple;
        public PjWeekday StartWeekOn { get; set; } = PjWeekday.pjMonday;
        public PjMonth StartYearIn { get; set; } = PjMonth.pjJanuary;
        public PjUnit DefaultDurationUnits { get; set; } = PjUnit.pjDay;
        public PjWorkUnits DefaultWorkUnits { get; set; } = PjWorkUnits.pjHour;
        public PjTaskFixedType DefaultTaskType { get; set; }
        public PjAccrueAt DefaultFixedCostAccrual { get; set; } = PjAccrueAt.pjProrated;
        public PjEarnedValueMethod DefaultEarnedValueMethod { get; set; }
        public PjBaselines EarnedValueBaseline { get; set; }
        public short MinuteLabelDisplay { get; set; }
        public short HourLabelDisplay { get; set; }
        public short DayLabelDisplay { get; set; }
        public short WeekLabelDisplay { get; set; }
        public short MonthLabelDisplay { get; set; }
        public short YearLabelDisplay { get; set; }
        public double HoursPerDay { get; set; } = 8;
        public double HoursPerWeek { get; set; } = 40;
        public double DaysPerMonth { get; set; } = 20;
        public object DefaultResourceStandardRate { get; set; } = 0m;
        public object DefaultResourceOvertimeRate { get; set; } = 0m;
        public bool AcceptNewExternalData { get; set; }
        public bool AutoAddResources { get; set; } = true;
        public bool DisplayProjectSummaryTask { get; set; }
        public bool ScheduleFromStart { get; set; } = true;
        public bool ShowCrossProjectLinksInfo { get; set; } = true;
        public bool ShowExternalPredecessors { get; set; } = true;
        public bool ShowExternalSuccessors { get; set; } = true;
        public bool SpaceBeforeTimeLabels { get; set; }
        public bool StartOnCurrentDate { get; set; } = true;
        public bool UnderlineHyperlinks { get; set; } = true;
        public bool UseFYStartYear { get; set; }
        public bool DefaultEffortDriven { get; set; }
        public bool AutoLinkTasks { get; set; }
        public bool AutoSplitTasks { get; set; } = true;
        public bool HonorConstraints { get; set; } = true;
        public bool ShowEstimatedDuration { get; set; } = true;
        public bool NewTasksEstimated { get; set; } = true;
        public bool AutoTrack { get; set; }
        public bool MoveCompleted { get; set; }
        public bool AndMoveRemaining { get; set; }
        public bool MoveRemaining { get; set; }
        public bool AndMoveCompleted { get; set; }
        public bool SpreadPercentCompleteToStatusDate { get; set; }
        public bool AutoCalcCosts { get; set; }
        public bool SpreadCostsToStatusDate { get; set; }
        public bool MultipleCriticalPaths { get; set; }
        public bool ManuallyScheduledTasksAutoRespectLinks { get; set; } = true;
        public bool KeepTaskOnNearestWorkingTimeWhenMadeAutoScheduled { get; set; }
        public bool ShowTaskSuggestions { get; set; } = true;
        public bool NewTasksCreatedAsManual { get; set; } = true;
        public bool ShowTaskWarnings { get; set; } = true;
    }

    /// <summary>A task row. Fields are kept by field constant; every change goes through ProjectBeforeTaskChange2 first.</summary>
    public class ProjectTask : Task
    {
        private readonly Project _project;
        private readonly Dictionary<PjField, string> _fields = new Dictionary<PjField, string>();

        internal ProjectTask(Project project, int uid, string name)
        {
            _project = project;
            UniqueID = uid;
            _fields[PjField.pjTaskName] = name;
            Guid = System.Guid.NewGuid().ToString().ToUpperInvariant();
            Start = Finish = DateTime.Today.AddHours(8);
            Assignments = new Assignments(this);
        }

        internal ProjectTask(Project project, ProjectTask from) : this(project, from.UniqueID, from.Name)
        {
            foreach (var f in from._fields) _fields[f.Key] = f.Value;
            OutlineLevel = from.OutlineLevel; Work = from.Work; Milestone = from.Milestone; Start = from.Start; Finish = from.Finish;
            UniqueIDPredecessors = from.UniqueIDPredecessors; Type = from.Type;
        }

        public Project Project => _project;
        public int ID { get; internal set; }
        public int UniqueID { get; }
        public string Guid { get; }
        public short OutlineLevel { get; set; } = 1;
        public dynamic Work { get; set; } = 0d;
        public dynamic Milestone { get; set; } = false;
        public dynamic Start { get; set; }
        public dynamic Finish { get; set; }
        public dynamic ScheduledStart => Start;
        public dynamic ScheduledFinish => Finish;
        public string UniqueIDPredecessors { get; set; } = string.Empty;
        public PjTaskFixedType Type { get; set; }
        public Assignments Assignments { get; }
        public int Index => ID;
        public dynamic Summary
        {
            get
            {
                var rows = _project.TaskRows;
                var i = rows.IndexOf(this);
                return ID == 0 || (i >= 0 && i + 1 < rows.Count && rows[i + 1].OutlineLevel > OutlineLevel);
            }
        }

        public string Name
        {
            get { return GetField(PjField.pjTaskName); }
            set { SetField(PjField.pjTaskName, value); }
        }

        public string ResourceNames
        {
            get { return string.Join(";", Assignments.Cast<Assignment>().Select(a => a.Resource.Name)); }
            // Setting ResourceNames always throws here, whereas Microsoft Project accepts a list
            // of names and assigns those resources to the task.
            set { throw new NotSupportedException("Assign resources through Assignments.Add."); }
        }

        public Resources Resources => new ResourceList(_project, Assignments.Cast<Assignment>().Select(a => a.Resource));

        public string GetField(PjField FieldID)
        {
            switch (FieldID)
            {
                case PjField.pjTaskID: return ID.ToString();
                case PjField.pjTaskUniqueID: return UniqueID.ToString();
                case PjField.pjTaskResourceNames: return ResourceNames;
                case PjField.pjTaskStart: return Convert.ToString(Start);
                case PjField.pjTaskFinish: return Convert.ToString(Finish);
            }
            return _fields.TryGetValue(FieldID, out var v) || _project.Application.Unset.TryGetValue(FieldID, out v) ? v : string.Empty;
        }

        public void SetField(PjField FieldID, string Value)
        {
            if (FieldID == PjField.pjTaskID || FieldID == PjField.pjTaskUniqueID)
                throw new ArgumentException("The field is read-only.");
            if (!_project.Application.BeforeTaskChange(this, FieldID, Value)) return;
            _fields[FieldID] = Value;
            _project.Saved = false;
        }

        /// <summary>Deletes the task unless a ProjectBeforeTaskDelete2 handler cancels.</summary>
        public bool Delete()
        {
            if (!_project.Application.BeforeTaskDelete(this)) return false;
            _project.TaskRows.Remove(this);
            _project.Renumber();
            _project.Saved = false;
            return true;
        }
    }

    public class TaskList : Tasks
    {
        private readonly Project _project;
        internal TaskList(Project project) { _project = project; }

        public int Count => _project.TaskRows.Count;

        /// <summary>Adds a task before the task with ID Before (at the end when missing).</summary>
        public Task Add(object Name = null, object Before = null)
        {
            var task = new ProjectTask(_project, _project.NextUid(), (string)Name ?? string.Empty);
            var at = Before == null || Before == System.Type.Missing ? _project.TaskRows.Count : Math.Min(Convert.ToInt32(Before) - 1, _project.TaskRows.Count);
            _project.TaskRows.Insert(Math.Max(at, 0), task);
            _project.Renumber();
            _project.Saved = false;
            return task;
        }

        public Task this[object Index] => Index is string name
            ? _project.TaskRows.First(t => t.Name == name)
            : _project.TaskRows[Convert.ToInt32(Index) - 1];

        public IEnumerator GetEnumerator() => _project.TaskRows.ToList().GetEnumerator();
    }

    public class ProjectResource : Resource
    {
        internal ProjectResource(int id, int uid, string name, bool enterprise) { ID = id; UniqueID = uid; Name = name; Enterprise = enterprise; }
        public int ID { get; }
        public string Name { get; set; }
        public int UniqueID { get; }
        public object Enterprise { get; }
        public bool EnterpriseTeamMember(object Project) => ((Project)Project).Resources.Cast<Resource>().Contains(this) && (bool)Enterprise;
    }

    public class ResourceList : Resources
    {
        private readonly Project _project;
        private readonly List<Resource> _items;
        internal ResourceList(Project project, IEnumerable<Resource> items = null) { _project = project; _items = (items ?? Enumerable.Empty<Resource>()).ToList(); }

        /// <summary>Adds a resource to the project team (enterprise resources keep their server UniqueID).</summary>
        public Resource Add(string name, bool enterprise = false, int? uniqueId = null)
        {
            var existing = _items.FirstOrDefault(r => r.Name == name);
            if (existing != null) return existing;
            var r = new ProjectResource(_items.Count + 1, uniqueId ?? _items.Count + 1, name, enterprise);
            _items.Add(r);
            return r;
        }

        public int Count => _items.Count;
        public Resource this[object Index] => Index is string name ? _items.First(r => r.Name == name) : _items[Convert.ToInt32(Index) - 1];
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public class Assignment
    {
        internal Assignment(ProjectTask task, Resource resource, double units) { Task = task; Resource = resource; Units = units; }
        public Task Task { get; }
        public Resource Resource { get; }
        public string Guid { get; } = System.Guid.NewGuid().ToString().ToUpperInvariant();
        public double Units { get; set; }
        public bool Flag20 { get; set; }

        /// <summary>Removes the assignment unless a ProjectBeforeAssignmentDelete2 handler cancels.</summary>
        public bool Delete()
        {
            var task = (ProjectTask)Task;
            if (!task.Project.Application.BeforeAssignmentDelete(this)) return false;
            task.Assignments.Items.Remove(this);
            return true;
        }
    }

    public class Assignments : IEnumerable
    {
        private readonly ProjectTask _task;
        internal readonly List<Assignment> Items = new List<Assignment>();
        internal Assignments(ProjectTask task) { _task = task; }

        public int Count => Items.Count;

        /// <summary>Assigns the project resource with ID ResourceID to the task (ProjectBeforeAssignmentChange(2) may cancel).</summary>
        public Assignment Add(object TaskID = null, object ResourceID = null, object Units = null)
        {
            var resource = _task.Project.Resources[ResourceID];
            var asg = new Assignment(_task, resource, Units == null ? 1d : Convert.ToDouble(Units));
            if (!_task.Project.Application.BeforeAssignmentChange(asg, PjAssignmentField.pjAssignmentResourceName, resource.Name)) return null;
            Items.Add(asg);
            return asg;
        }

        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    public class View
    {
        public string Name { get; set; }
        public bool ShowInMenu { get; set; } = true;
        public PjViewScreen Screen { get; set; } = PjViewScreen.pjGantt;
        public PjItemType Type => Screen == PjViewScreen.pjResourceSheet || Screen == PjViewScreen.pjResourceUsage ? PjItemType.pjResourceItem : PjItemType.pjTaskItem;
        public bool HighlightFilter { get; set; }
        public string Table { get; set; } = "Entry";
        public string Filter { get; set; } = "All Tasks";
    }

    public class Views : IEnumerable
    {
        /// <summary>
        /// Only two views exist here, whereas Microsoft Project has many built-in views, so
        /// ApplyView rejects any other built-in view name unless it has been added first.
        /// </summary>
        private readonly List<View> _items = new List<View> { new View { Name = "Gantt Chart" }, new View { Name = "Task Sheet", Screen = PjViewScreen.pjTaskSheet } };
        public int Count => _items.Count;
        internal View Find(string name) => _items.FirstOrDefault(v => v.Name == name);
        internal void Add(View v) => _items.Add(v);
        public View this[object Index] => Index is string n ? Find(n) : _items[Convert.ToInt32(Index) - 1];
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public class TaskTable : Table
    {
        public string Name { get; set; }
        public bool ShowInMenu { get; set; } = true;
        public bool LockFirstColumn { get; set; }
        public List<PjField> Fields { get; } = new List<PjField>();
    }

    public class Tables : IEnumerable
    {
        /// <summary>
        /// Only the Entry table exists at the start here, unlike Microsoft Project, which has many
        /// built-in task tables.
        /// </summary>
        private readonly List<Table> _items = new List<Table> { new TaskTable { Name = "Entry" } };
        public int Count => _items.Count;
        internal TaskTable Find(string name) => (TaskTable)_items.FirstOrDefault(t => t.Name == name);
        internal void Add(Table t) => _items.Add(t);
        internal void Remove(Table t) => _items.Remove(t);
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    /// <summary>A task filter: all its conditions must hold (field, test, value).</summary>
    public class Filter
    {
        public string Name { get; set; }
        public bool ShowInMenu { get; set; } = true;
        public bool ShowSummaryTasks { get; set; } = true;
        public List<Tuple<PjField, string, string>> Conditions { get; } = new List<Tuple<PjField, string, string>>();

        internal bool Shows(Task t)
        {
            if (!ShowSummaryTasks && (bool)t.Summary) return false;
            foreach (var c in Conditions)
            {
                var v = t.GetField(c.Item1) ?? string.Empty;
                bool ok;
                switch (c.Item2)
                {
                    case "equals": ok = v == c.Item3; break;
                    case "does not equal": ok = v != c.Item3; break;
                    case "contains": ok = v.Contains(c.Item3); break;
                    case "does not contain": ok = !v.Contains(c.Item3); break;
                    // Greater-than and less-than compare the field text ordinally, so dates and
                    // numbers sort as strings (for example "9" comes after "10"). Microsoft
                    // Project compares them by the type of the field.
                    case "is greater than": ok = string.CompareOrdinal(v, c.Item3) > 0; break;
                    // Any test that is not one of the five named above is treated as "is less
                    // than", whereas Microsoft Project also has tests such as "is within" that
                    // behave differently.
                    default: ok = string.CompareOrdinal(v, c.Item3) < 0; break;
                }
                if (!ok) return false;
            }
            return true;
        }
    }

    public class Filters : IEnumerable
    {
        /// <summary>
        /// Only "All Tasks" exists at the start here, unlike Microsoft Project, which has many
        /// built-in task filters.
        /// </summary>
        private readonly List<Filter> _items = new List<Filter> { new Filter { Name = "All Tasks" } };
        public int Count => _items.Count;
        internal Filter Find(string name) => _items.FirstOrDefault(f => f.Name == name);
        internal void Add(Filter f) => _items.Add(f);
        internal void Remove(Filter f) => _items.Remove(f);
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    /// <summary>A window on a project showing one view; the active window is the last activated one.</summary>
    public class Window
    {
        internal Application App;
        internal Window(Project project, string view) { Project = project; View = view; }
        public Project Project { get; }
        public string View { get; private set; }
        public string Caption => Project.Name;
        public Task SelectedTask { get; set; }
        public Pane ActivePane => new Pane(this);

        internal void ApplyView(string name)
        {
            if (Project.Views.Find(name) == null) throw new ArgumentException("The view '" + name + "' does not exist.");
            View = name;
        }

        internal IEnumerable<Task> VisibleTasks()
        {
            var view = Project.Views.Find(View);
            var filter = view == null ? null : Project.TaskFilters.Find(view.Filter);
            return Project.TaskRows.Where(t => filter == null || filter.Shows(t));
        }

        public bool Close() => App.Windows.Remove(this);
        public bool Activate() { App.Windows.Add(this); return true; }
    }

    public class Pane
    {
        private readonly Window _window;
        internal Pane(Window window) { _window = window; }
        public View View() => _window.Project.Views.Find(_window.View);
    }

    public class Windows : IEnumerable
    {
        private readonly Application _app;
        private readonly List<Window> _items = new List<Window>();
        internal Windows(Application app) { _app = app; }
        public int Count => _items.Count;
        public Window ActiveWindow => _items.LastOrDefault();

        internal void Add(Window w)
        {
            w.App = _app;
            _items.Remove(w);
            _items.Add(w);
            _app.OnWindowActivate(w);
        }

        internal bool Remove(Window w)
        {
            if (!_items.Remove(w)) return false;
            if (ActiveWindow != null) _app.OnWindowActivate(ActiveWindow);
            return true;
        }

        public IEnumerator GetEnumerator() => _items.ToList().GetEnumerator();
    }

    public class Cell
    {
        internal Cell(Task task) { Task = task; }
        public Task Task { get; }
    }

    public class TaskSelection : Selection
    {
        private readonly List<Task> _tasks;
        internal TaskSelection(List<Task> tasks) { _tasks = tasks; }
        public Tasks Tasks => _tasks == null || _tasks.Count == 0 ? null : new SelectedTasks(_tasks);

        private class SelectedTasks : Tasks
        {
            private readonly List<Task> _items;
            public SelectedTasks(List<Task> items) { _items = items; }
            public int Count => _items.Count;
            public Task Add(object Name = null, object Before = null) => throw new NotSupportedException();
            public Task this[object Index] => _items[Convert.ToInt32(Index) - 1];
            public IEnumerator GetEnumerator() => _items.GetEnumerator();
        }
    }

    /// <summary>The profiles of the Project Professional client; ActiveProfile is the one the application started with.</summary>
    public class ProfileList : Profiles
    {
        public Profile ActiveProfile { get; set; } = new LocalProfile { Name = "Computer" };
        /// <summary>
        /// Enumeration yields only the active profile, whereas Microsoft Project lists every
        /// profile configured on the client.
        /// </summary>
        public IEnumerator GetEnumerator() { yield return ActiveProfile; }
    }

    public class LocalProfile : Profile
    {
        public string Name { get; set; }
        public virtual PjProfileType Type => PjProfileType.pjLocalProfile;
        public PjProfileConnectionState ConnectionState { get; set; } = PjProfileConnectionState.pjProfileOnline;
    }

    /// <summary>A Project Server profile: projects opened under it come from ServerURL (the PWA address).</summary>
    public class ServerProfile : LocalProfile
    {
        private readonly Dictionary<Guid, Project> _saved = new Dictionary<Guid, Project>();
        public string ServerURL { get; set; }
        public override PjProfileType Type => PjProfileType.pjServerProfile;
        /// <summary>The plans the server keeps, by name, with the project UID Project Server gave each; a plan that is not there yet gets a new one.</summary>
        public Dictionary<string, Guid> Projects { get; } = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);

        internal void Load(Project pj)
        {
            if (!Projects.TryGetValue(pj.Name, out var uid)) Projects[pj.Name] = uid = Guid.NewGuid();
            pj.ProjectGuid = uid;
            if (_saved.TryGetValue(uid, out var saved)) pj.CopyPlan(saved);
        }

        internal void Keep(Project pj)
        {
            if (pj.ServerURL != null) _saved[pj.ProjectGuid] = pj;
        }
    }
}
