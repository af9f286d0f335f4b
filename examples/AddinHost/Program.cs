// Example host: does MS Project's part for the NORVOTOR add-in and no more. It starts the in-memory MS Project stand-in with a
// server profile and a project, loads the add-in through its connect class (ThisAddIn), builds the NORVOTOR tab from
// GetCustomUI, forwards button clicks to the add-in's callbacks and raises MS Project's events (open, task change, save, publish).
// It opens a plan published on the server (--open: that one), and can drive the add-in's screens as a user would (--do steps).
// Usage: AddinHost.exe [pwa-url] [--open plan] [--click button-id] [--screenshot file.png] [--do step]...
// A step, one every two seconds: ribbon:<button-id>, task:<TASK command>, shot:<file.png>, <Form>.<Control> (click),
// <Form>.<Control>=<value> (combo index or text, check box, text), <Form>.<Grid>[<row>,<column>]=<value> (a cell of the rows
// shown), <Form>.<Grid>[<row>] (selects the row), <Form>.<Grid>[<column>]=<width>, <Form>.close; a form by its Name or caption.
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.MSProject;
using Norvotor.Epm.Addins;
using Application = Microsoft.Office.Interop.MSProject.Application;

namespace AddinHost
{
    internal static class Program
    {
        private static readonly string[] EnterpriseFields =
        {
            "BTAW Trace Flag", "OBS", "BudgetCode", "Auto Task Owner Sync", "SC Object Number", "SC Object Type", "SC Status",
            "SC Relation Type", "SC Priority", "SC Steering Committee", "SC Execution Team", "SC Execution Work Entity", "SC Execution Users",
            "SC Release", "SC Required by Date", "SC Estimated Workload", "SC Implementation Date", "SC_Stop_Updates",
            "SC Object Structure Manually Adapted", "SC Time Stamp Last Modified", "SC BudgetCode", "MM Level Order", "ShowOnTimesheet",
            "ARCH_STA Combination", "META", "ARCH_OBS"
        };

        [STAThread]
        private static void Main(string[] args)
        {
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false; // Mono's HttpWebRequest posts its continuations to the UI context that the add-in's sync WCF calls block
            string pwa = args.Where((a, i) => !a.StartsWith("--") && (i == 0 || !args[i - 1].StartsWith("--"))).FirstOrDefault() ?? "https://localhost/pwa";
            int shot = Array.IndexOf(args, "--screenshot");
            int click = Array.IndexOf(args, "--click");
            int open = Array.IndexOf(args, "--open");

            var app = new Application();
            ((ProfileList)app.Profiles).ActiveProfile = new ServerProfile { Name = "EPM", ServerURL = pwa };
            foreach (var field in EnterpriseFields)
                app.AddCustomField(field, field == "SC Object Structure Manually Adapted" ? "No" : new[] { "MM Level Order", "SC Estimated Workload", "SC_Stop_Updates" }.Contains(field) ? "0" : "");

            var addin = new ThisAddIn();
            addin.Startup(app);
            // the add-in's installer puts the messages it shows into its local directory
            System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EPM2010_Offlinemsg.xml"),
                Norvotor.Epm.Addins.Common.EpmApplication.LocalDirectory + "EPM2010_Offlinemsg.xml", true);
            IRibbonExtensibility ribbon = addin.CreateRibbonExtensibilityObject();
            string customUi = ribbon.GetCustomUI("Microsoft.Project.Project");

            var form = new HostWindow(app, ribbon, customUi, open >= 0 ? args[open + 1] : null);
            System.Windows.Forms.Application.ThreadException += (s, e) => form.Log(e.Exception.GetType().Name + ": " + e.Exception.Message);
            System.Windows.Forms.Application.Idle += (s, e) => form.Watch();
            var steps = new System.Collections.Generic.Queue<string>(args.Where((a, i) => i > 0 && args[i - 1] == "--do"));
            if (steps.Count > 0)
            {
                // started now (the add-in may show a dialog while the plan opens); a step runs posted, so a dialog it opens does not hold the timer
                var timer = new Timer { Interval = 2000 };
                IntPtr handle = form.Handle; // for BeginInvoke before the form is shown
                timer.Tick += (s, e) =>
                {
                    form.Watch();
                    if (steps.Count == 0) { timer.Stop(); form.Close(); }
                    else { string step = steps.Dequeue(); form.BeginInvoke((System.Action)(() => form.Step(step))); }
                };
                timer.Start();
            }
            form.OpenProject();
            if (click >= 0)
                form.Shown += (s, e) => form.Click(args[click + 1]);
            if (shot >= 0)
            {
                var timer = new Timer { Interval = 1500 };
                timer.Tick += (s, e) => { timer.Stop(); form.SaveScreenshot(args[shot + 1]); form.Close(); };
                form.Shown += (s, e) => timer.Start();
            }
            System.Windows.Forms.Application.Run(form);
            addin.Shutdown();
        }
    }

    /// <summary>The ribbon control handed to the add-in's callbacks.</summary>
    internal class RibbonControl : IRibbonControl
    {
        public RibbonControl(string id) { Id = id; }
        public string Id { get; private set; }
        public object Context { get { return null; } }
        public string Tag { get { return string.Empty; } }
    }

    internal class HostWindow : Form
    {
        private static readonly XNamespace Ui = "http://schemas.microsoft.com/office/2009/07/customui";
        private readonly Application _app;
        private readonly object _ribbon;
        private readonly DataGridView _tasks = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private readonly TextBox _log = new TextBox { Dock = DockStyle.Bottom, Height = 90, Multiline = true, ScrollBars = ScrollBars.Vertical, ReadOnly = true };

        private readonly string _open;
        private readonly System.Collections.Generic.List<Form> _seen = new System.Collections.Generic.List<Form>();

        public HostWindow(Application app, object ribbon, string customUi, string open)
        {
            _app = app;
            _ribbon = ribbon;
            _open = open;
            Text = "Microsoft Project (stand-in) - NORVOTOR add-in host";
            ClientSize = new Size(900, 520);

            var tabs = new TabControl { Dock = DockStyle.Top, Height = 130 };
            tabs.TabPages.Add(BuildTaskTab());
            tabs.TabPages.AddRange(XDocument.Parse(customUi).Descendants(Ui + "tab").Select(BuildRibbonTab).ToArray());
            tabs.SelectedIndex = tabs.TabCount - 1;
            Controls.Add(_tasks);
            Controls.Add(_log);
            Controls.Add(tabs);
            Log("Ribbon XML from GetCustomUI: " + customUi.Length + " characters");
        }

        /// <summary>MS Project's own commands: they raise the events the add-in handles.</summary>
        private TabPage BuildTaskTab()
        {
            var page = new TabPage("TASK");
            var bar = new FlowLayoutPanel { Dock = DockStyle.Fill };
            bar.Controls.Add(Command("Open project", OpenProject));
            bar.Controls.Add(Command("Change task", () =>
            {
                var task = _app.ActiveCell.Task;
                if (task == null) return;
                task.SetField(_app.FieldNameToFieldConstant("OBS"), "OBS." + DateTime.Now.Second);
                Log("Task " + task.ID + " OBS now '" + task.GetField(_app.FieldNameToFieldConstant("OBS")) + "'");
            }));
            bar.Controls.Add(Command("Save", () => Log("Save " + (_app.FileSave() ? "done" : "cancelled by the add-in"))));
            bar.Controls.Add(Command("Publish", () => Log("Publish " + (_app.Publish() ? "done" : "cancelled by the add-in"))));
            bar.Controls.Add(Command("Go offline/online", () => _app.SetOnline(_app.Offline)));
            page.Controls.Add(bar);
            return page;
        }

        /// <summary>
        /// Opens a plan from the server (the add-in sees it open): the given one, else the next published plan of the server's list,
        /// else a new one; a plan without tasks gets three, the first task is selected.
        /// </summary>
        public void OpenProject()
        {
            Run(() =>
            {
                var server = (ServerProfile)_app.Profiles.ActiveProfile;
                if (server.Projects.Count == 0)
                    ListServerPlans(server);
                string name = _open ?? server.Projects.Keys.FirstOrDefault(n => _app.Projects.All(p => p.Name != n)) ?? "Demo project " + (_app.Projects.Count + 1);
                var pj = _app.FileOpen(name);
                if (pj.Tasks.Count == 0) { pj.Tasks.Add("Analysis"); pj.Tasks.Add("Build"); pj.Tasks.Add("Test"); }
                _app.ActiveWindow.SelectedTask = pj.Tasks[1];
                Log("Opened " + pj.Name + " " + pj.GetServerProjectGuid() + " from " + pj.ServerURL);
            });
        }

        /// <summary>The plans published on the server, as MS Project's Open dialog lists them (none while the server does not answer).</summary>
        private void ListServerPlans(ServerProfile server)
        {
            var uri = new Uri(server.ServerURL);
            string instance = uri.Host + uri.PathAndQuery;
            try
            {
                using (var facade = Norvotor.Epm.Addins.WSFacade.WSFacadeBase.CreateFacade(instance))
                    foreach (var plan in Norvotor.Epm.Addins.WSFacade.WSHelper.DataDeserialize<Norvotor.Epm.Entities.ProjectData.ProjectOwnershipListDataTable>(
                        facade.Client.Project_GetProjectOwnershipList(instance)))
                        server.Projects[plan.PROJ_NAME] = plan.PROJ_UID;
            }
            catch (Exception ex)
            {
                Log("No plans listed by " + server.ServerURL + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Keeps the forms that are open (Mono leaves a hidden form out of OpenForms). Mono's DataGridViewImageCell paints images
        /// only: a grid that holds icons (the add-in's message center) gets them as bitmaps (a paint before that fails, logged by Main).
        /// </summary>
        public void Watch()
        {
            _seen.AddRange(System.Windows.Forms.Application.OpenForms.Cast<Form>().Except(_seen));
            var forms = _seen.Where(f => !f.IsDisposed && f.Visible).ToList();
            if (!forms.Any(f => f.Modal)) // Mono ends a dialog the add-in hides but leaves the other forms disabled; Windows enables them
                forms.ForEach(f => f.Enabled = true);
            foreach (var grid in _seen.SelectMany(f => f.Controls.OfType<DataGridView>())
                .Where(g => g.Columns.OfType<DataGridViewImageColumn>().Any(c => c.ValuesAreIcons) && _iconGrids.Add(g)))
            {
                grid.CellFormatting += (g, c) => { if (c.Value is Icon icon) { c.Value = icon.ToBitmap(); c.FormattingApplied = true; } };
                grid.Invalidate();
            }
        }

        private readonly System.Collections.Generic.HashSet<DataGridView> _iconGrids = new System.Collections.Generic.HashSet<DataGridView>();

        /// <summary>One step of --do, on the open forms (see the usage at the top).</summary>
        public void Step(string step)
        {
            Log("Step " + step);
            try
            {
                var m = System.Text.RegularExpressions.Regex.Match(step, @"^([^.:]+)[.:]([^=\[]+)(?:\[(?:(\d+),)?([^\]]+)\])?(?:=(.*))?$");
                string owner = m.Groups[1].Value, name = m.Groups[2].Value, value = m.Groups[5].Value;
                if (owner == "ribbon") { Click(name); return; }
                if (owner == "task") { Run(_commands[name]); return; }
                if (owner == "shot") { SaveScreenshot(name); return; }
                var form = _seen.LastOrDefault(f => !f.IsDisposed && (f.Name == owner || f.Text == owner));
                if (form == null) { Log("No form " + owner + " among " + string.Join(", ", _seen.Where(f => !f.IsDisposed).Select(f => f.Name + "/" + f.Text))); return; }
                if (name == "close") { form.Close(); return; }
                var control = form.Controls.Find(name, true).First();
                if (control is DataGridView grid && m.Groups[4].Success)
                {
                    var rows = grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).ToList(); // as the user sees them
                    if (!m.Groups[3].Success && value == "") { grid.CurrentCell = rows[int.Parse(m.Groups[4].Value)].Cells.Cast<DataGridViewCell>().First(c => c.Visible); return; }
                    var column = grid.Columns[m.Groups[4].Value];
                    if (!m.Groups[3].Success) { column.Width = int.Parse(value); return; }
                    grid.CurrentCell = rows[int.Parse(m.Groups[3].Value)].Cells[column.Index];
                    if (grid.CurrentCell is DataGridViewCheckBoxCell check) // a click on the check box
                    {
                        ((IDataGridViewEditingCell)check).EditingCellFormattedValue = bool.Parse(value);
                        grid.NotifyCurrentCellDirty(true);
                        typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(grid, new object[] { new DataGridViewCellEventArgs(column.Index, grid.CurrentCell.RowIndex) });
                        grid.EndEdit();
                        return;
                    }
                    var cell = grid.CurrentCell;
                    grid.BeginEdit(true); // typed, or picked by its text from the list
                    object picked = value;
                    if (grid.EditingControl is ComboBox list) { list.SelectedIndex = list.FindStringExact(value); picked = list.SelectedValue; }
                    else grid.EditingControl.Text = value;
                    grid.EndEdit();
                    if (!Equals(cell.Value, picked)) cell.Value = picked; // the picked item's value, as .NET keeps it (Mono's list cell keeps the shown text)
                }
                else if (control is ComboBox combo) combo.SelectedIndex = int.TryParse(value, out int index) ? index : combo.FindString(value);
                else if (control is CheckBox check) check.Checked = value == "" || bool.Parse(value);
                else if (control is RadioButton radio) radio.Checked = true;
                else if (control is TextBox text) text.Text = value;
                else ((Button)control).PerformClick();
            }
            catch (Exception ex)
            {
                Log("Step failed: " + ex.GetType().Name + ": " + ex.Message);
            }
            RefreshTasks();
        }

        private TabPage BuildRibbonTab(XElement tab)
        {
            var page = new TabPage((string)tab.Attribute("label"));
            var groups = new FlowLayoutPanel { Dock = DockStyle.Fill };
            foreach (var group in tab.Elements(Ui + "group"))
            {
                var box = new GroupBox { Text = (string)group.Attribute("label"), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
                var buttons = new FlowLayoutPanel { Location = new Point(6, 18), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false };
                foreach (var control in group.Elements())
                    buttons.Controls.Add(RibbonButton(control));
                box.Controls.Add(buttons);
                groups.Controls.Add(box);
            }
            page.Controls.Add(groups);
            return page;
        }

        /// <summary>Clicks the ribbon button with this id (as a user would).</summary>
        public void Click(string id)
        {
            BeginInvoke((System.Action)(() => _buttons[id].PerformClick()));
        }

        private readonly System.Collections.Generic.Dictionary<string, Button> _buttons = new System.Collections.Generic.Dictionary<string, Button>();

        private Button RibbonButton(XElement control)
        {
            string id = (string)control.Attribute("id") ?? (string)control.Attribute("idMso");
            string label = (string)control.Attribute("label") ?? id;
            string onAction = (string)control.Attribute("onAction");
            var button = new Button { Text = label, Width = 110, Height = 60, TextImageRelation = TextImageRelation.ImageAboveText };
            new ToolTip().SetToolTip(button, (string)control.Attribute("screentip") ?? label);
            _buttons[id] = button;

            string getImage = (string)control.Attribute("getImage");
            if (getImage != null)
            {
                try
                {
                    var picture = (stdole.IPictureDisp)Callback(getImage, id);
                    if (picture != null) button.Image = Image.FromHbitmap((IntPtr)picture.Handle);
                }
                catch (Exception ex)
                {
                    Log("Image of " + id + " not shown: " + (ex.InnerException ?? ex).GetType().Name);
                }
            }

            if (onAction != null)
                button.Click += (s, e) => Run(() => Callback(onAction, id));
            else
                button.Click += (s, e) => Run(() => BuiltIn(id));
            return button;
        }

        /// <summary>MS Project's built-in controls the tab places (idMso).</summary>
        private void BuiltIn(string idMso)
        {
            switch (idMso)
            {
                case "FilePublish": Log("Publish " + (_app.Publish() ? "done" : "cancelled by the add-in")); break;
                case "FileNew": _app.FileNew(); Log("New project"); break;
                default: Log(idMso + ": built-in command of MS Project"); break;
            }
        }

        private object Callback(string method, string controlId)
        {
            MethodInfo callback = _ribbon.GetType().GetMethod(method);
            Log("Callback " + method + "(" + controlId + ")");
            return callback.Invoke(_ribbon, new object[] { new RibbonControl(controlId) });
        }

        private void Run(System.Action action)
        {
            try { action(); }
            catch (Exception ex) { Log((ex.InnerException ?? ex).Message); }
            RefreshTasks();
        }

        private readonly System.Collections.Generic.Dictionary<string, System.Action> _commands = new System.Collections.Generic.Dictionary<string, System.Action>();

        private Button Command(string text, System.Action action)
        {
            _commands[text] = action;
            var button = new Button { Text = text, Width = 120, Height = 40 };
            button.Click += (s, e) => Run(action);
            return button;
        }

        private void RefreshTasks()
        {
            var pj = _app.ActiveProject;
            _tasks.DataSource = pj == null ? null : pj.Tasks.Cast<Task>()
                .Select(t => new { t.ID, t.Name, OBS = t.GetField(_app.FieldNameToFieldConstant("OBS")), BudgetCode = t.GetField(_app.FieldNameToFieldConstant("BudgetCode")),
                    SC = t.GetField(_app.FieldNameToFieldConstant("SC Object Type")) + " " + t.GetField(_app.FieldNameToFieldConstant("SC Object Number")),
                    Status = t.GetField(_app.FieldNameToFieldConstant("SC Status")), Team = t.GetField(_app.FieldNameToFieldConstant("SC Execution Team")),
                    Estimate = t.GetField(_app.FieldNameToFieldConstant("SC Estimated Workload")), Work = (double)t.Work })
                .ToList();
            Text = "Microsoft Project (stand-in) - " + (pj == null ? "no project" : pj.Name);
        }

        public void Log(string line)
        {
            _log.AppendText(line + Environment.NewLine);
            Console.WriteLine(line);
        }

        public void SaveScreenshot(string path)
        {
            // what the X server shows, like a screenshot of the root window (Mono's DrawToBitmap leaves child controls out)
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            using (var bitmap = new Bitmap(screen.Width, screen.Height))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.CopyFromScreen(screen.Location, Point.Empty, screen.Size);
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
        }
    }
}
