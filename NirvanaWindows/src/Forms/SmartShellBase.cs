using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Nirvana.Core.Common;
using Nirvana.Core.Process;
using Nirvana.Core.View;
using Nirvana.Windows.Resources;

namespace Nirvana.Windows.Forms
{
    /// <summary>
    /// The window behind <see cref="ISmartShell"/>: shows the views of a scenario in its content zone and holds the
    /// master controls the views fill for each step (action buttons, master tree and menu, help link, message line).
    /// </summary>
    public class SmartShellBase : Form, ISmartShell
    {
        private ResourceManager _globalResourceManager;
        private bool _inError;
        private bool _inWarning;

        /// <summary>Raised when a master control starts an action, before the current view's controller runs it.</summary>
        public event EventHandler<ActionClickEventArgs> ActionClicked;

        /// <summary>The panel the views are shown in.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.Windows.Forms.Panel ContentZone { get; set; }

        /// <summary>Master tree: the step's controls whose name starts with the tree prefix.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IActionMenu MasterTree { get; set; }

        /// <summary>Master menu: the step's controls whose name starts with the menu prefix.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IActionMenu MasterMenu { get; set; }

        /// <summary>The control that starts the help action.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IActionControl HelpControl { get; set; }

        /// <summary>The line the views' messages are written to.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IMessageControl MessageControl { get; set; }

        /// <summary>The action controls of the master (found by name, outside the content zone), without the help control.</summary>
        [Browsable(false)]
        public IEnumerable<IActionControl> ActionControls
        {
            // A new list is built on each access by walking the whole control tree. The help
            // control is left out because MasterFormBase.OnLoad attaches it separately.
            get { return FindActionControls(this).Where(c => c != HelpControl).ToList(); }
        }

        /// <summary>The action control that started the running action; tells whether the view must be validated.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IActionControl ActionInitiatorControl { get; set; }

        /// <summary>Whether the shown messages are errors.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool InError
        {
            get { return _inError; }
            set
            {
                _inError = value;
                // Error and warning exclude each other: setting one to true clears the other.
                if (value) _inWarning = false;
                if (MessageControl != null) MessageControl.InError = value;
            }
        }

        /// <summary>Whether the shown messages are warnings.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool InWarning
        {
            get { return _inWarning; }
            set
            {
                _inWarning = value;
                if (value) _inError = false;
                if (MessageControl != null) MessageControl.InWarning = value;
            }
        }

        /// <summary>The window's title.</summary>
        [Localizable(true)]
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>Whether navigation starts again from the home scenario once this window closes.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Restart { get; set; }

        /// <summary>Resources shared by all views (texts of actions, messages); Nirvana's own runtime texts when not set.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ResourceManager GlobalResourceManager
        {
            get { return _globalResourceManager ?? RTResources.ResourceManager; }
            set { _globalResourceManager = value; }
        }

        public virtual ResourceManager GetGlobalResourceManager()
        {
            return GlobalResourceManager;
        }

        /// <summary>The master's action control of the given name, or null.</summary>
        public IActionControl ActionControlOf(string name)
        {
            // Only action controls that are Controls can match by name.
            return ActionControls.FirstOrDefault(c => c is Control && ((Control)c).Name == name);
        }

        public void Show(FormBase view)
        {
            Show(view, null);
        }

        /// <summary>
        /// Shows a view in the content zone (or the panel of the given name): hides the other views, runs the step's
        /// entry and data binding, lays out the master controls for the step and shows the window.
        /// </summary>
        public virtual void Show(FormBase view, string zone)
        {
            using (Tracing.NewTraceInputs(view, zone))
            {
                System.Windows.Forms.Panel target = ContentZone;
                if (!string.IsNullOrEmpty(zone))
                {
                    // Searched by name through all child controls. An unknown name, or a control
                    // that is not a Panel, falls back to the content zone.
                    target = Controls.Find(zone, true).OfType<System.Windows.Forms.Panel>().FirstOrDefault() ?? ContentZone;
                }
                if (target == null)
                {
                    throw new FrameworkException("The smart shell " + GetType().Name + " has no content zone.");
                }

                // Hiding the old views and docking and adding the new one cause a single layout
                // pass at ResumeLayout.
                SuspendLayout();
                // Earlier views stay in the panel, only hidden, so showing one again reuses the
                // same instance. The Contains check keeps it from being added twice.
                foreach (var other in target.Controls.OfType<FormBase>().Where(v => v != view))
                {
                    other.Visible = false;
                }
                view.Master = this;
                view.Dock = DockStyle.Fill;
                // A view without a controller does not become CurrentView, is not subscribed and
                // is not prepared for display.
                if (view.Controller != null)
                {
                    ControllerBase.CurrentView = view;
                    view.SubscribeToControllerAndMasterEvents();
                }
                view.ClearPreviousActionControlsData();
                if (!target.Controls.Contains(view))
                {
                    target.Controls.Add(view);
                }
                view.OnBeforeShow();
                if (view.Controller != null)
                {
                    view.PrepareForDisplay();
                }
                // After this only the given view is visible in the panel. Master_ActionClick
                // relies on that to find the current view.
                view.Visible = true;
                view.BringToFront();
                ResumeLayout(true);

                // The window is shown on the first view only. A modal window is already shown by
                // ShowDialog.
                if (!Visible && !Modal)
                {
                    Show();
                }
                // Runs once the window is visible.
                view.OnAfterShow();
            }
        }

        /// <summary>Closes the window; with <paramref name="restart"/> navigation starts again from the home scenario.</summary>
        public void Close(bool restart)
        {
            Restart = restart;
            Close();
        }

        /// <summary>A closed shell ends the navigation's message loop (a restart has already ended it through NavigationManager.Stop).</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // For a restart, Stop has already ended the message loop. A modal window's loop
            // belongs to ShowDialog, and outside a message loop there is nothing to end.
            base.OnFormClosed(e);
            if (!Restart && !Modal && Application.MessageLoop)
            {
                Application.ExitThread();
            }
        }

        protected void FireActionClicked(string actionName)
        {
            // With no subscribers nothing is raised.
            if (ActionClicked != null)
            {
                ActionClicked(this, new ActionClickEventArgs(actionName));
            }
        }

        private IEnumerable<IActionControl> FindActionControls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                // The content zone and views are skipped, so action controls inside views never
                // count as master controls.
                if (control == ContentZone || control is FormBase)
                {
                    continue;
                }
                if (control is IActionControl)
                {
                    yield return (IActionControl)control;
                }
                // Containers are searched recursively. An action control that has children yields
                // itself, then its children.
                foreach (var child in FindActionControls(control))
                {
                    yield return child;
                }
            }
        }
    }
}
