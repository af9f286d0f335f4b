/*
 * Serves as the master shell for full views. On load it routes action clicks from the action
 * controls, master tree, menu and help control into one handler. When the settings request it, it
 * then runs three control-security hooks in order. The handler records which control started an
 * action, raises the action-clicked notification and passes the action name to the controller of
 * the first visible view in the content zone. Closing the form stops navigation with the
 * terminate-application reason.
 */
using System;
using System.Linq;
using Nirvana.Core.Common;
using Nirvana.Core.Navigation;
using Nirvana.Core.Properties;
using Nirvana.Core.View;

namespace Nirvana.Windows.Forms
{
    /// <summary>
    /// Defines the entry point for Master Pages, form used to create full views.
    /// </summary>
    public partial class MasterFormBase : SmartShellBase
    {
        #region LifecyCle

        /// <summary>
        /// Constructor
        /// </summary>
        public MasterFormBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Enable or disable tree related events
        /// </summary>
        public bool EnableTree
        {
            get
            {
                // With no master tree, this reports enabled so callers see a usable default, and
                // the setter does nothing.
                return MasterTree == null ? true : MasterTree.Enabled;
            }

            set
            {
                if (MasterTree != null)
                {
                    MasterTree.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Toggle the visibility of the master tree, this lets you hide the tree before form
        /// construction completes and events dink with the model.
        /// </summary>
        public bool TreeVisible
        {
            get
            {
                return MasterTree == null ? true : MasterTree.Visible;
            }

            set
            {
                if (MasterTree != null)
                {
                    MasterTree.Visible = value;
                }
            }
        }

        #endregion

        #region OnEvents

        protected override void OnLoad(EventArgs e)
        {
            // Skips event wiring and security in the designer, where actions and settings would
            // not be available.
            if (DesignMode)
            {
                return;
            }

            using (Tracing.NewTraceInputs(e))
            {
                //
                // attach events for actions
                //
                foreach (var actionControl in ActionControls)
                {
                    if (actionControl != null)
                    {
                        // Every source shares one handler, so a click from any of them reaches the
                        // active view's controller the same way.
                        actionControl.ActionClick += new EventHandler<ActionClickEventArgs>(Master_ActionClick);
                    }
                }

                if (MasterTree != null)
                {
                    MasterTree.ActionClick += new EventHandler<ActionClickEventArgs>(Master_ActionClick);
                }

                if (MasterMenu != null)
                {
                    MasterMenu.ActionClick += new EventHandler<ActionClickEventArgs>(Master_ActionClick);
                }

                if (HelpControl != null)
                {
                    HelpControl.ActionClick += new EventHandler<ActionClickEventArgs>(Master_ActionClick);
                }
            }

            // Subclasses can override the before, secure and after hooks. They always run in that
            // order, after the action events are wired and before the base Load event fires.
            if (Settings.Default.UsesControlSecurity)
            {
                this.OnBeforeSecureControls();
                this.OnSecureControls();
                this.OnAfterSecureControls();
            }

            // Calling the base last means Load subscribers see the controls already wired and
            // secured.
            base.OnLoad(e);
        }

        protected virtual void OnBeforeSecureControls()
        {
            using (Tracing.NewTraceInputs())
            {
            }
        }

        /// <summary>
        /// Empty apart from tracing; overrides fill it in to apply control security.
        /// </summary>
        public virtual void OnSecureControls()
        {
            using (Tracing.NewTraceInputs())
            {
            }
        }

        protected virtual void OnAfterSecureControls()
        {
            using (Tracing.NewTraceInputs())
            {
            }
        }

        protected void Master_ActionClick(object sender, ActionClickEventArgs e)
        {
            using (Tracing.NewTraceInputs(sender, e))
            {
                // The initiator is recorded even when the action name is empty and the method
                // returns early.
                ActionInitiatorControl = sender as IActionControl;
                if (String.IsNullOrEmpty(e.ActionName))
                {
                    return;
                }

                FireActionClicked(e.ActionName);
                // First throws InvalidOperationException when no FormBase in the content zone is
                // visible, so an action needs a shown view.
                ContentZone.Controls.OfType<FormBase>().First(v => v.Visible).Controller.DoAction(e.ActionName);
            }
        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            // Closing the master ends the whole application. The inherited Restart value tells
            // navigation whether to start it again.
            NavigationManager.Stop(NavigationManager.StopReason.TerminateApplication, Restart);
            base.OnFormClosed(e);
        }

        #endregion
    }
}
