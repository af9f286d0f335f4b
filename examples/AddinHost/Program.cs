// Example host: does MS Project's part for the NORVOTOR add-in and no more. It starts the in-memory MS Project stand-in with a
// server profile and a project, loads the add-in through its connect class (ThisAddIn), builds the NORVOTOR tab from
// GetCustomUI, forwards button clicks to the add-in's callbacks and raises MS Project's events (open, task change, save, publish).
// Usage: AddinHost.exe [pwa-url] [--click button-id] [--screenshot file.png]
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

            var app = new Application();
            ((ProfileList)app.Profiles).ActiveProfile = new ServerProfile { Name = "EPM", ServerURL = pwa };
            foreach (var field in EnterpriseFields) app.AddCustomField(field);

            var addin = new ThisAddIn();
            addin.Startup(app);
            IRibbonExtensibility ribbon = addin.CreateRibbonExtensibilityObject();
            string customUi = ribbon.GetCustomUI("Microsoft.Project.Project");

            var form = new HostWindow(app, ribbon, customUi);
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

        public HostWindow(Application app, object ribbon, string customUi)
        {
            _app = app;
            _ribbon = ribbon;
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

        /// <summary>Opens a project from the server (the add-in sees it open) with three tasks, the first one selected.</summary>
        public void OpenProject()
        {
            Run(() =>
            {
                var pj = _app.FileOpen("Demo project " + (_app.Projects.Count + 1));
                pj.Tasks.Add("Analysis"); pj.Tasks.Add("Build"); pj.Tasks.Add("Test");
                _app.ActiveWindow.SelectedTask = pj.Tasks[1];
                Log("Opened " + pj.Name + " from " + pj.ServerURL);
            });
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

        private Button Command(string text, System.Action action)
        {
            var button = new Button { Text = text, Width = 120, Height = 40 };
            button.Click += (s, e) => Run(action);
            return button;
        }

        private void RefreshTasks()
        {
            var pj = _app.ActiveProject;
            _tasks.DataSource = pj == null ? null : pj.Tasks.Cast<Task>()
                .Select(t => new { t.ID, t.Name, OBS = t.GetField(_app.FieldNameToFieldConstant("OBS")), BudgetCode = t.GetField(_app.FieldNameToFieldConstant("BudgetCode")) })
                .ToList();
            Text = "Microsoft Project (stand-in) - " + (pj == null ? "no project" : pj.Name);
        }

        private void Log(string line)
        {
            _log.AppendText(line + Environment.NewLine);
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
