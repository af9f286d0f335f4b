using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Nirvana.Core.Common;
using Nirvana.Core.Globalization;
using Nirvana.Core.Process;
using Nirvana.Core.View;
using Nirvana.Core.Properties;
using Nirvana.Core.State;
using Nirvana.Windows.Ui.Web;

namespace Nirvana.Windows.Forms
{
	/// <summary>
	/// Base class for all forms in Nirvana.
	/// </summary>
    public class FormBase : UserControl, IDisposable, IViewWithResources, IView, ISmartControl, ISecurableControl
    {
        #region Private and protected fields

        /// <summary>
        /// Minimum height given to a view whose height is not fixed.
        /// </summary>
        private const int DefaultMinimumHeight = 400;

        readonly MessageContext _emptyMessageContext = new MessageContext();
        private bool _fixedHeight = true;
        readonly Dictionary<string, ICallback> _registeredCallbacks = new Dictionary<string, ICallback>();
        readonly Dictionary<string, GetBoolMethod> _registeredGetBoolMethods = new Dictionary<string, GetBoolMethod>();
        readonly Dictionary<string, GetStringMethod> _registeredGetStringMethods = new Dictionary<string, GetStringMethod>();
        private List<ActionControlData> _previousActionControlsData;

        #endregion

        #region Protected properties

        /// <summary>
        /// Gets the registered callbacks dictionary.
        /// </summary>
        /// <value>The registered callbacks dictionary.</value>
        protected Dictionary<string, ICallback> RegisteredCallbacks
        {
            get { return _registeredCallbacks; }
        }

        /// <summary>
        /// Gets the registered get string methods dictionary.
        /// </summary>
        /// <value>The registered get string methods dictionary.</value>
        protected Dictionary<string, GetStringMethod> RegisteredGetStringMethods
        {
            get { return _registeredGetStringMethods; }
        }

        /// <summary>
        /// Gets the registered get bool methods dictionary.
        /// </summary>
        /// <value>The registered get bool methods dictionary.</value>
        protected Dictionary<string, GetBoolMethod> RegisteredGetBoolMethods
        {
            get { return _registeredGetBoolMethods; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Public constructor - inits component.
        /// </summary>
        public FormBase()
        {
            InitializeComponent();
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Gets the default size of the minimum.
        /// </summary>
        /// <value>The default size of the minimum.</value>
        protected override Size DefaultMinimumSize
        {
            get
            {
                // With a non-fixed height, the default minimum keeps the base width and sets the
                // height to 400.
                Size result = base.DefaultMinimumSize;
                if (!_fixedHeight)
                {
                    result = new Size(result.Width, DefaultMinimumHeight);
                }
                return result;
            }
        }

        /// <summary>
        /// Controls whether this view's height can be changed or not.
        /// This is used by MasterFullWidth and MasterRightColumn so views displayed inside panels 
        /// can resize and not have their heights fixed
        /// </summary>
        /// <value>Whether the object should be readonly</value>
        [System.ComponentModel.DefaultValue(true)]
        public bool FixedHeight
        {
            get { return _fixedHeight; }
            // MinimumSize height is changed only when it still holds the value the other mode
            // would set (0 or 400), so any other minimum, such as 250, is kept in both modes.
            set
            {
                _fixedHeight = value;
                if (_fixedHeight)
                {
                    Size minimumSize = MinimumSize;

                    if (minimumSize.Height == DefaultMinimumHeight)
                    {
                        MinimumSize = new Size(MinimumSize.Width, 0);
                    }
                }
                else
                {
                    Size minimumSize = MinimumSize;

                    if (minimumSize.Height == 0)
                    {
                        MinimumSize = new Size(MinimumSize.Width, DefaultMinimumHeight);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether smart shell will be marked for disposal in the next callback
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [marked for disposal]; otherwise, <c>false</c>.
        /// </value>
        [Obsolete("See if we can eliminate this")]
        public bool MarkedForDisposal { get; protected internal set; }

        /// <summary>
        /// Gets whether the control has already been bound to data. Subsequent calls to data bind
        /// are not allowed.
        /// </summary>
        protected bool InitialDataBindHasBeenPerformed { get; private set; }

        /// <summary>
        /// Set to the control process is running
        /// </summary>
        protected internal SmartShellBase Master { get; set; }

        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Disposal through the interface is traced; Dispose(bool) below also clears the
        /// controller's handlers.
        /// </summary>
        void IDisposable.Dispose()
        {
            using (Tracing.NewTraceInputs())
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
        #endregion

        #region Implementation of ISmartControl

        private bool _readOnly;
        private bool _required;
        private ResourceManager _globalResourceManager;
        private ResourceManager _localResourceManager;

        /// <summary>
        /// Checks if this control is valid.
        /// This method will propagate the call to any child controls recursively.
        /// </summary>
        /// <param name="messageContext">Context where any error messages should be fed</param>
        /// <param name="setFocusOnError">If true, set focus to first control that fails validation</param>
        /// <returns>True if valid, false otherwise</returns>
        public bool IsValid(MessageContext messageContext, bool setFocusOnError)
        {
            return Utils.PropagateIsValidToChildren(this, messageContext, setFocusOnError);
        }

        /// <summary>
        /// Controls whether the object should be readonly or not
        /// </summary>
        /// <value>Whether the object should be readonly</value>
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;

                // Raised on every assignment, even when the value does not change.
                OnReadOnlyChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Controls whether the object should be required or not
        /// </summary>
        /// <value>Whether the object should be required</value>
        public bool Required
        {
            get { return _required; }
            set
            {
                _required = value;

                OnRequiredChanged(this, EventArgs.Empty);
            }
        }

        public void OnParentReadOnlyChanged(object sender, EventArgs e)
        {
        }

        public void OnParentRequiredChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Occurs when ReadOnly property is changed
        /// </summary>
        public event EventHandler ReadOnlyChanged;

        /// <summary>
        /// Occurs when Required property is changed
        /// </summary>
        public event EventHandler RequiredChanged;

        #endregion

        object IViewWithResources.GetLocalResource(string key)
        {
            return GetLocalResource(key);
        }

        object IViewWithResources.GetGlobalResource(string key)
        {
            return GetGlobalResource(key);
        }

        #region Protected methods

        private static void AddItemToActionMenu(IActionMenu menu, ActionControlData actionControlData)
        {
            // A null menu or an entry with no name adds nothing.
            using (Tracing.NewTraceInputs(menu, actionControlData))
            {
                if (menu != null && !string.IsNullOrEmpty(actionControlData.Name))
                {
                    menu.AddItem(actionControlData.Name, actionControlData.ActionName, actionControlData.Text,
                                 actionControlData.ToolTipText, actionControlData.Visible, actionControlData.CausesValidation);
                }
            }
        }

        /// <summary>
        /// With no previous data, the next CreateMasterControls always rebuilds the controls.
        /// </summary>
        internal void ClearPreviousActionControlsData()
        {
            _previousActionControlsData = null;
        }

        /// <summary>
        /// Enables and disables buttons, and adds menu options for the current step.
        /// </summary>
        public void CreateMasterControls()
        {
            using (Tracing.NewTraceInputs())
            {
                // No controller or master, do nothing.
                if (Controller == null || Master == null)
                {
                    return;
                }

                // If the current controller and action view are not what are expected, don't do anything. Ver bug 2363 para mas informacion
                if (ControllerBase.Current.GetType() != Controller.GetType() || ControllerBase.CurrentView.GetType() != GetType())
                    return;

                // The data is rebuilt on every call, but the master's controls are rebuilt only
                // when it differs from the last call.
                List<ActionControlData> currentActionControlsData = RetrieveActionControlsData();

                if (ActionControlsNeedToBeRedrawn(_previousActionControlsData, currentActionControlsData))
                {
                    // Layout and both menus are held while they are cleared and refilled, so each
                    // repaints once.
                    SuspendLayout();

                    // Every button is hidden first; SetUpButton shows only those listed for this
                    // step, so buttons from an earlier step stay hidden.
                    MakeActionControlsInvisible();

                    IActionMenu masterTree = Master.MasterTree;
                    IActionMenu masterMenu = Master.MasterMenu;

                    if (masterTree != null)
                    {
                        masterTree.BeginUpdate();
                        masterTree.Clear();
                    }
                    if (masterMenu != null)
                    {
                        masterMenu.BeginUpdate();
                        masterMenu.Clear();
                    }

                    SetUpCurrentStepControls(currentActionControlsData, masterTree, masterMenu);
                    SetUpHelpControl();

                    if (masterTree != null)
                    {
                        masterTree.EndUpdate();
                    }
                    if (masterMenu != null)
                    {
                        masterMenu.EndUpdate();
                    }

                    ResumeLayout();
                }

                // Stored even when nothing was redrawn, so the next comparison is against the
                // latest data.
                _previousActionControlsData = currentActionControlsData;
            }
        }

        /// <summary>
        /// The comparison depends on order: the same entries in another order count as a change. It
        /// relies on ActionControlData.Equals.
        /// </summary>
        private static bool ActionControlsNeedToBeRedrawn(IList<ActionControlData> previousActionControls, IList<ActionControlData> currentActionControls)
        {
            if (previousActionControls == null)
            {
                return true;
            }

            if (previousActionControls.Count != currentActionControls.Count)
            {
                return true;
            }

            for (int i = 0; i < currentActionControls.Count; i++)
            {
                ActionControlData oldData = previousActionControls[i];
                ActionControlData newData = currentActionControls[i];

                if (!newData.Equals(oldData))
                {
                    return true;
                }
            }

            return false;
        }

        private List<ActionControlData> RetrieveActionControlsData()
        {
            var currentActionControlsData = new List<ActionControlData>();
            // Tree and menu prefixes are checked before the button prefix. A button without an
            // action gets no display data but is still listed, so it still takes part in the
            // change comparison.
            foreach (Nirvana.Core.Navigation.Map.Control control in Controller.CurrentStepControls)
            {
                var controlData = new ActionControlData(control);
                if (controlData.Name.StartsWith(Nirvana.Core.Properties.Settings.Default.TreePrefix)
                    || controlData.Name.StartsWith(Nirvana.Core.Properties.Settings.Default.MenuPrefix))
                {
                    SetMenuItemData(controlData);
                }
                else if (controlData.Name.StartsWith(Nirvana.Core.Properties.Settings.Default.ButtonPrefix) && controlData.ActionName != null)
                {
                    SetButtonData(controlData);
                }
                currentActionControlsData.Add(controlData);
            }
            return currentActionControlsData;
        }

        private void SetButtonData(ActionControlData actionControlData)
        {
            SetActionControlData(actionControlData);
            actionControlData.Image = GetControlImage(actionControlData.MapControl);
            actionControlData.Enabled = GetControlEnabled(actionControlData.MapControl);
        }

        private void SetActionControlData(ActionControlData actionControlData)
        {
            actionControlData.Text = GetControlText(actionControlData.MapControl);
            actionControlData.ToolTipText = GetControlToolTip(actionControlData.MapControl);
            actionControlData.Visible = GetControlVisibility(actionControlData.MapControl);
        }

        private void SetMenuItemData(ActionControlData actionControlData)
        {
            SetActionControlData(actionControlData);
            if (actionControlData.ActionName != null)
            {
                // A menu item is hidden when the controller refuses its action, even if its
                // visibility method allows it.
                actionControlData.Visible = actionControlData.Visible && Controller.CanDoAction(actionControlData.ActionName);
            }
        }

        private void MakeActionControlsInvisible()
        {
            foreach (IActionControl actionControl in Master.ActionControls)
            {
                actionControl.Visible = false;
            }
        }

        private void SetUpCurrentStepControls(IEnumerable<ActionControlData> currentActionControlsData, IActionMenu masterTree, IActionMenu masterMenu)
        {
            foreach (ActionControlData actionControlData in currentActionControlsData)
            {
                // If the master has no tree or menu, those entries fall through to the button
                // check and are dropped unless they also carry the button prefix.
                if (actionControlData.Name.StartsWith(Nirvana.Core.Properties.Settings.Default.TreePrefix) && masterTree != null)
                {
                    AddItemToActionMenu(masterTree, actionControlData);
                }
                else if (actionControlData.Name.StartsWith(Nirvana.Core.Properties.Settings.Default.MenuPrefix) && masterMenu != null)
                {
                    AddItemToActionMenu(masterMenu, actionControlData);
                }
                else if (actionControlData.Name.StartsWith(Nirvana.Core.Properties.Settings.Default.ButtonPrefix) && actionControlData.ActionName != null)
                {
                    SetUpButton(actionControlData);
                }
            }
        }

        private void SetUpButton(ActionControlData actionControlData)
        {                    
            // A name with no matching control on the master is skipped.
            IActionControl actionControl = Master.ActionControlOf(actionControlData.Name);
            if (actionControl != null)
            {
                actionControl.Text = actionControlData.Text;
                actionControl.ToolTipText = actionControlData.ToolTipText;
                actionControl.Visible = actionControlData.Visible;
                actionControl.ActionName = actionControlData.ActionName;
                actionControl.Image = actionControlData.Image;
                actionControl.Enabled = actionControlData.Enabled;
                actionControl.CausesValidation = actionControlData.CausesValidation;
            }
        }

        private void SetUpHelpControl()
        {
            if (Master.HelpControl != null)
            {
                string helpUrl = GetHelpUrl();
                // Stored even when empty, so the session always holds the URL for the current
                // step.
                StateManager.Session["__KF_HelpUrlKey__"] = helpUrl;
                if (helpUrl.Length > 0)
                {
                    var helpActionName = Nirvana.Core.Properties.Settings.Default.HelpAction;
                    Master.HelpControl.Visible = GetActionVisibility(helpActionName);                        
                    string helpActionText = GetActionText(helpActionName);
                    // Falls back to the action name when the registered text method returns an
                    // empty string.
                    if (helpActionText.Length == 0)
                        helpActionText = helpActionName;
                    Master.HelpControl.Text = helpActionText;
                    Master.HelpControl.ActionName = helpActionName;
                    Master.HelpControl.ToolTipText = GetActionToolTip(helpActionName);
                    Master.HelpControl.Enabled = GetActionEnabled(Nirvana.Core.Properties.Settings.Default.HelpAction);
                }
                else
                {
                    Master.HelpControl.Visible = false;
                }
            }
        }

	    /// <summary>
	    /// The controller's handlers are cleared before subscribing, so calling this again does not
	    /// add each handler twice.
	    /// </summary>
	    public void SubscribeToControllerAndMasterEvents()
	    {
            using (Tracing.NewTraceInputs())
            {
                UnsubscribeFromController();
                Controller.DataBinding += Controller_DataBinding;
                Controller.MessagesSent += Controller_MessagesSent;
                Controller.ScenarioMessagesSent += Controller_ScenarioMessagesSent;
                Controller.ErrorReceived += Controller_ErrorReceived;

                Controller.ClearWaitCursor += Controller_ClearWaitCursor;
                Controller.SetWaitCursor += Controller_SetWaitCursor;
            }
	    }

		/// <summary>
		/// Sends multiple messages using a message context object.
		/// </summary>
		/// <param name="e"></param>
		private void Controller_MessagesSent(object sender, MessagesSentEventArgs e)
		{
			SendMessages(e.MessageContext);
		}

		/// <summary>
		/// Sends multiple messages using a message context object.
		/// </summary>
		/// <param name="e"></param>
		private void Controller_ScenarioMessagesSent(object sender, MessagesSentEventArgs e)
		{
			SendScenarioMessages(e.MessageContext);
		}

        /// <summary>
        /// Renders a error message received from somewhere.
        /// </summary>
        private void Controller_ErrorReceived(object sender, MessagesSentEventArgs e)
        {
            OnError(e.MessageContext);
        }

        /// <summary>
        /// Binds data when the controller requests it.
        /// </summary>
        private void Controller_DataBinding(object sender, EventArgs e)
        {
            OnDataBind();
        }

        private void Controller_SetWaitCursor(object sender, EventArgs e)
        {
            OnSetWaitCursor();
        }

        protected virtual void OnSetWaitCursor()
        {
            CursorManager.SetWaitCursor();
        }

        private void Controller_ClearWaitCursor(object sender, EventArgs e)
        {
            OnClearWaitCursor();
        }

        protected virtual void OnClearWaitCursor()
        {
            CursorManager.ClearWaitCursor();
        }
        
        public void UnsubscribeFromController()
        {
            using (Tracing.NewTraceInputs())
            {
                Controller.ClearEventHandlers();
            }
        }

        #endregion

        #region Overrides

        protected override void OnLoad( EventArgs e )
        {
            // In the designer, base.OnLoad is skipped, so the Load event is not raised.
            if (!DesignMode)
            {
                using (Tracing.NewTraceInputs(e))
                {
                    if (Controller != null)
                    {
                        // Registered as the current view before Load is raised;
                        // CreateMasterControls later does nothing unless this view is still the
                        // current one.
                        ControllerBase.CurrentView = this;
                        Controller.Disposing += Controller_OnDisposing;
                    }

                    base.OnLoad(e);
                }
            }
        }

        protected internal virtual void OnBeforeShow()
        {

        }

        protected internal virtual void OnAfterShow()
        {

        }

        /// <summary>
        /// The order matters: clear the message panel and show the stored scenario message, enter
        /// or return into the scenario once, and stop if that moved to another controller. Only
        /// then run the step's enter logic and bind data.
        /// </summary>
        internal void PrepareForDisplay()
        {
            using (Tracing.NewTraceInputs())
            {
                try
                {
                    if (Master != null)
                    {
                        // clear the message panel
                        OnError(_emptyMessageContext);
                        OnMessage(GlobalizationManager.StringOf(Controller.ScenarioState["__KF_ScenarioMessage__"]));
                    }

                    if (Nirvana.Core.Common.Utils.SafeToBool(Controller.ScenarioState["__KF_ScenarioEntered__"], false))
                    {
                        // The flag is cleared before the call, so the scenario is entered once
                        // even if EnterScenario throws.
                        Controller.ScenarioState["__KF_ScenarioEntered__"] = false;
                        Controller.EnterScenario();
                    }
                    
                    // en caso de que el controlador de enter scenario haga un transfer a otra pantalla, hay que abortar
                    // este método
                    if (Controller.GetType() != ControllerBase.Current.GetType())
                        return;

                    if (Nirvana.Core.Common.Utils.SafeToBool(Controller.ScenarioState["__KF_ScenarioReturned__"], false))
                    {
                        Controller.ScenarioState["__KF_ScenarioReturned__"] = false;
                        Controller.OnReturnScenario();
                    }

                    Controller.CallOnEnterStep();
                    Controller.DataBind();
                    // Set only when binding completes without an exception.
                    InitialDataBindHasBeenPerformed = true;
                }
                catch (Exception ex)
                {
                    // Errors go to the controller's error handling, and the master controls are
                    // still built afterwards.
                    Controller.CallAppropriateOnErrorMethod(ex);
                }

                // Not reached when entering the scenario moved to another controller, because the
                // return above leaves the method.
                CreateMasterControls();
            }
        }

        /// <summary>
        /// During controller disposal, it is nowhere to be found, so we need to hide ourselves from the UI forcefully.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Controller_OnDisposing(object sender, EventArgs e)
        {
            // The form leaves the master's content zone. base.Dispose() still runs this class's
            // Dispose(bool) override, which clears the controller's handlers.
            Hide();
            Master.ContentZone.Controls.Remove(this);
            base.Dispose();
        }
        #endregion

        #region Specific methods
        #region Specific private methods

        private string ResourceKey(Nirvana.Core.Navigation.Map.Control control, bool global)
        {
            using (Tracing.NewTraceInputs(control,global))
            {
                // An explicit resource key wins. Otherwise, for action Save at step Edit in
                // scenario Orders, the local key is "ActionSaveAtEdit" and the global key is
                // "ActionSaveAtEditInOrders".
                if (!string.IsNullOrEmpty(control.resourceKey))
                {
                    return control.resourceKey;
                }
                else
                {
                    return "Action" + (control.action ?? "") + "At" + Controller.CurrentStepName + (global ? "In" + Controller.ScenarioName : "");
                }
            }
        }

        /// <summary>
        /// Looks a value up from most to least specific: step key in local then global resources,
        /// then the bare action key in local then global. With suffix Text that is
        /// "ActionSaveAtEdit_Text", "ActionSaveAtEditInOrders_Text", then "Save_Text" twice.
        /// Failing all of these, it returns the action name, or the control name when there is no
        /// action.
        /// </summary>
        internal object ResourceValue(Nirvana.Core.Navigation.Map.Control control, string suffix)
        {
            using (Tracing.NewTraceInputs(control,suffix))
            {
                object val = GetLocalResource(ResourceKey(control, false) + "_" + suffix);
                if (val == null)
                {
                    val = GetGlobalResource(ResourceKey(control, true) + "_" + suffix);
                    if (val == null)
                    {
                        val = GetLocalResource(control.action + "_" + suffix);
                        if (val == null)
                        {
                            val = GetGlobalResource(control.action + "_" + suffix);
                            if (val == null)
                            {
                                val = control.action;
                                if (val == null)
                                {
                                    val = control.name;
                                }
                            }
                        }
                    }
                }
                return val;
            }
        }

        #endregion

        #region Specific protected methods

        /// <summary>
        /// Gets the text for a specified control.
        /// </summary>
        /// <param name="control">Node indicating what the text should be.</param>
        /// <returns>String indicating the text for the control.</returns>
        internal string GetControlText(Nirvana.Core.Navigation.Map.Control control)
        {
            using (Tracing.NewTraceInputs(control))
            {
                string text = GetActionText(control.action);
                // Only an empty string from the registered method falls back to resources.
                if (text.Length == 0)
                {
                    text = ResourceValue(control, "Text") as string;
                }
                return text;
            }
        }

        protected virtual string GetActionText(string action)
        {
            using (Tracing.NewTraceInputs(action))
            {
                if (!string.IsNullOrEmpty(action))
                {
                    // Every non-empty action needs a registered text method; the dictionary
                    // indexer throws KeyNotFoundException otherwise.
                    GetStringMethod getStringMethod = RegisteredGetStringMethods["GetActionTextFor" + GetCorrectActionName(action)];
                    return getStringMethod();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the tool tip for a specified control.
        /// </summary>
        /// <param name="control">Node indicating what the tool tip should be.</param>
        /// <returns>String indicating the tool tip for the control.</returns>
        internal string GetControlToolTip( Nirvana.Core.Navigation.Map.Control control )
        {
            using (Tracing.NewTraceInputs(control))
            {
                string toolTip = GetActionToolTip(control.action);
                if (string.IsNullOrEmpty(toolTip))
                {
                    toolTip = ResourceValue(control, "ToolTip") as string;
                }
                // A tooltip equal to the action name, which is ResourceValue's last fallback, is
                // dropped, so the bare action name never shows as a tooltip.
                return toolTip != null && !toolTip.Equals(control.action) ? toolTip : string.Empty;
            }
        }

        protected virtual string GetActionToolTip(string action)
        {
            using (Tracing.NewTraceInputs(action))
            {
                if (!string.IsNullOrEmpty(action))
                {
                    // Every non-empty action needs a registered tooltip method, or the indexer
                    // throws KeyNotFoundException.
                    GetStringMethod getStringMethod = RegisteredGetStringMethods["GetActionTooltipFor" + GetCorrectActionName(action)];
                    return getStringMethod();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the image for a specified control.
        /// </summary>
        /// <param name="control">Node indicating what the image should be.</param>
        /// <returns>Image indicating the image for the control.</returns>
        internal Image GetControlImage(Nirvana.Core.Navigation.Map.Control control)
        {
            using (Tracing.NewTraceInputs(control))
            {
                // An image from GetActionImage takes precedence over the resource image.
                return GetActionImage(control.action) ?? ResourceValue(control, "Image") as Image;
            }
        }

        /// <summary>
        /// Gets the image for the action initiated by a particular button
        /// </summary>
        /// <param name="action">Action initiated by button</param>
        /// <returns>Null; derived views may return an image for the action.</returns>
        /// <remarks>
        /// This method is proved for flexibility in the controller. 
        /// In fact, a BaseController indirect/direct decent may implement this method for it:s own needs. 
        /// </remarks>
        protected virtual Image GetActionImage(string action)
        {
            using (Tracing.NewTraceInputs(action))
            {
                if (!string.IsNullOrEmpty(action))
                {
                    return null;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Scenario actions are keyed by name alone, and step actions add the step. Save at step
        /// Edit gives "SaveAtEdit", so the text method is looked up as
        /// "GetActionTextForSaveAtEdit".
        /// </summary>
        private string GetCorrectActionName(string action)
        {
            return Controller.IsScenarioAction(action) ? action : action + "At" + Controller.CurrentStepName;
        }

        /// <summary>
        /// Gets the visibility for a specified node.
        /// </summary>
        /// <param name="control">Node.</param>
        /// <returns>Boolean indicating the visibility for the specified node.</returns>
        internal bool GetControlVisibility(Nirvana.Core.Navigation.Map.Control control)
        {
            using (Tracing.NewTraceInputs(control))
            {
                // A control with no action is visible.
                return GetActionVisibility(control.action ?? "");
            }
        }

        protected virtual bool GetActionVisibility(string action)
        {
            using (Tracing.NewTraceInputs(action))
            {
                if (!string.IsNullOrEmpty(action))
                {
                    string methodName = "GetActionVisibilityFor" + GetCorrectActionName(action);
                    // The explicit check raises a FrameworkException that says whether the action
                    // is missing from the scenario map or out of step with the UI. The text,
                    // tooltip and enabled lookups throw KeyNotFoundException instead.
                    if (!RegisteredGetBoolMethods.ContainsKey(methodName))
                    {
                        ThrowExceptionForUnregisteredMethod(action, methodName);
                    }
                    GetBoolMethod getBoolMethod = RegisteredGetBoolMethods[methodName];
                    return getBoolMethod();
                }
                else
                {
                    return true;
                }
            }
        }

        private void ThrowExceptionForUnregisteredMethod(string action, string methodName)
        {
            string message = string.Format("No {0} registered for action {1} ", methodName, action);
            // SingleOrDefault throws if the step defines two actions with this name.
            if (Controller.CurrentStep.Actions.Action.SingleOrDefault(a => a.name == action) == null)
                message += String.Format("(action {0} not defined in scenariomap).", action);
            else
                message += "(scenariomap and UI seem to be out of sync, regenerate).";
            throw new FrameworkException(message);
        }
        /// <summary>
        /// Checks whether a specified node should be enabled or not.
        /// </summary>
        /// <param name="control">Node.</param>
        /// <returns>Boolean value indicating whether the specified node shoul be enabled or not.</returns>
        internal bool GetControlEnabled(Nirvana.Core.Navigation.Map.Control control)
        {
            using (Tracing.NewTraceInputs(control))
            {
                bool actionEnabled = false;
                // Unlike visibility, a control with no action or no controller is disabled.
                if (Controller != null && !string.IsNullOrEmpty(control.action))
                {
                    // The registered enabled method is not called when the controller refuses the
                    // action.
                    actionEnabled = Controller.CanDoAction(control.action) && GetActionEnabled(control.action);
                }
                return actionEnabled;
            }
        }

        protected virtual bool GetActionEnabled(string action)
        {
            using (Tracing.NewTraceInputs(action))
            {
                if (!string.IsNullOrEmpty(action))
                {
                    // Every non-empty action needs a registered enabled method, or the indexer
                    // throws KeyNotFoundException.
                    GetBoolMethod getBoolMethod = RegisteredGetBoolMethods["GetActionEnabledFor" + GetCorrectActionName(action)];
                    return getBoolMethod();
                }
                else
                {
                    return true;
                }
            }
        }

	    #endregion
        #region Public methods

        protected delegate bool GetBoolMethod();

        protected delegate string GetStringMethod();

        /// <summary>
        /// Renders a message.
        /// </summary>
        public void SendMessage(string message, params object[] args)
        {
            using (Tracing.NewTraceInputs(message,args))
            {
                // The single message and its arguments become one-element arrays.
                SendMessage(new [] { message },new [] { args });
            }
        }

        /// <summary>
        /// Renders multiple messages.
        /// </summary>
        public void SendMessage(string[] messages, params object[][] args)
        {
            using (Tracing.NewTraceInputs(messages,args))
            {
                OnMessage(Nirvana.Core.View.Utils.GetTranslatedMessage(this, messages, args));
            }
        }

		/// <summary>
		/// Sends multiple messages using a message context object.
		/// </summary>
		/// <param name="mc"></param>
        public void SendMessages(MessageContext mc)
        {
            using (Tracing.NewTraceInputs(mc))
            {
                if (mc != null)
                {
                    if (Master != null)
                    {
                        // Warnings are looked at only when there are no errors, so InWarning keeps
                        // its old value while the master is in error.
                        Master.InError = mc.HasErrorMessages();
                        if (!Master.InError)
                            Master.InWarning = mc.HasWarningMessages();
                    }
                    
                    string[] messages = null;
                    string[][] parameters = null;
                    
                    mc.GetAllMessagesAndParameters(ref messages, ref parameters);
                    
                    SendMessage(messages, parameters);
                }
            }
        }

		/// <summary>
		/// Sends multiple messages using a message context object.
		/// </summary>
		/// <param name="mc"></param>
        public void SendScenarioMessages(MessageContext mc)
        {
            using (Tracing.NewTraceInputs(mc))
            {
                if (mc != null)
                {
                    if (Master != null)
                    {
                        Master.InError = mc.HasErrorMessages();
                        if (!Master.InError)
                            Master.InWarning = mc.HasWarningMessages();
                    }
                    
                    string[] messages = null;
                    string[][] parameters = null;
                    
                    mc.GetAllMessagesAndParameters(ref messages, ref parameters);
                    
                    SendScenarioMessage(messages, parameters);
                }
            }
        }

        /// <summary>
        /// Renders a scenario message that will remain on the UI until it is cleared.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public void SendScenarioMessage(string message, params object[] args)
        {
            using (Tracing.NewTraceInputs(message, args))
            {
                SendScenarioMessage(new string[] { message }, new object[][] { args });
            }
        }

        /// <summary>
        /// Renders a series of scenario messages that will remain on the UI until it is cleared.
        /// </summary>
        /// <param name="messages"></param>
        /// <param name="args"></param>
        public void SendScenarioMessage(string[] messages, params object[][] args)
        {
            using (Tracing.NewTraceInputs(messages, args))
            {
                // 301301 - guardar el mensaje traducido y no los códigos ya que GetTranslatedMessage no acepta mensajes sin código
                string translatedMsg = Nirvana.Core.View.Utils.GetTranslatedMessage(this, messages, args);
                // PrepareForDisplay shows this stored text again when a view of the scenario is
                // next displayed.
                Controller.ScenarioState["__KF_ScenarioMessage__"] = translatedMsg;
                OnMessage(translatedMsg);
            }
        }

        /// <summary>
        /// Renders a message to be shown on the Message Panel.
        /// </summary>
        protected virtual void OnMessage(string message)
        {
            using (Tracing.NewTraceInputs(message))
            {
                if (Master != null && Master.MessageControl != null)
                {
                    // A null message clears the panel.
                    Master.MessageControl.Text = string.IsNullOrEmpty(message) ? string.Empty : message;
                }
            }
        }

        #endregion
        #region Specific protected methods

        /// <summary>
        /// Provides data binding logic.
        /// </summary>
        protected virtual void OnDataBind()
        {
            using (Tracing.NewTraceInputs())
            {

            }
        }

        /// <summary>
        /// Gets the specified local resource.
        /// </summary>
        /// <param name="key">Key including name and type, i.e. 'caption.Text'.</param>
        /// <returns>Text.</returns>
        protected virtual object GetLocalResource(string key)
        {
            using (Tracing.NewTraceInputs(key))
            {
                object obj = null;
                // Created once, on first use. If GetLocalResourceManager returns null, it is asked
                // again on every lookup.
                if (_localResourceManager == null)
                {
                    _localResourceManager = GetLocalResourceManager();
                }
                if (_localResourceManager != null)
                {
                    obj = _localResourceManager.GetObject(key);
                }
                return obj;
            }
        }

        protected virtual ResourceManager GetLocalResourceManager()
        {
            // Reads the .resx resources of the concrete view type, not of FormBase.
            return new ComponentResourceManager(GetType());
        }

        /// <summary>
        /// Gets the global resource from the master's page.
        /// </summary>
        /// <param name="key">Key, i.e. 'txtNumI.Text'.</param>
        /// <returns>Specified global resource.</returns>
        protected virtual object GetGlobalResource(string key)
        {
            using (Tracing.NewTraceInputs(key))
            {using (Tracing.NewTraceInputs(key))
                {
                    object obj = null;
                    if (_globalResourceManager == null)
                    {
                        // Master must be set by the first global lookup; the manager it returns is
                        // kept for later calls.
                        _globalResourceManager = Master.GetGlobalResourceManager();
                    }
                    if (_globalResourceManager != null)
                    {
                        obj = _globalResourceManager.GetObject(key);
                    }
                    return obj;
                }
            }
        }

        /// <summary>
        /// Translates an error code into a message.
        /// </summary>
        /// <param name="code">Error code.</param>
        /// <returns>Message.</returns>
        protected virtual string TranslateErrorCode(string code)
        {
            using (Tracing.NewTraceInputs(code))
            {
                return Nirvana.Core.View.Utils.TranslateMessageCode(this, code);
            }
        }

        protected virtual string TranslateMessageCode(string code)
        {
            using( Tracing.NewTraceInputs(code) )
            {
                // Message codes are translated through TranslateErrorCode, so overriding that
                // method changes both.
                return TranslateErrorCode(code);
            }
        }

        /// <summary>
        /// Displays an error message.
        /// </summary>
        protected virtual void OnError(MessageContext messageContext)
        {
            using (Tracing.NewTraceInputs(messageContext))
            {
                if (Master != null){
                    // Sets InError from this context every time, so an empty context also clears
                    // the error state.
                    Master.InError = messageContext.HasErrorMessages();
                }

                // An empty context clears the panel; PrepareForDisplay passes one for this.
                // Otherwise only the first error, found by its "Code" entry, is shown.
                if (messageContext.GetErrorMessages().Length == 0)
                {
                    OnMessage(string.Empty);
                }
                else
                {
                    OnMessage(TranslateErrorCode((string)messageContext.GetErrorMessages()[0]["Code"]));
                }
            }
        }

        /// <summary>
        /// Gets the URL for a topic-related help.
        /// </summary>
        /// <returns>URL.</returns>
        protected virtual string GetHelpUrl()
        {                                                                                                                         
            using (Tracing.NewTraceInputs())
            {
                string helpUrl = null;
                if (Controller != null)
                {
                    // For help directory "help", language "en", scenario Orders, step Edit and
                    // extension "htm", this gives "{HelpBaseUrl}/help/en/Orders/Edit.htm".
                    helpUrl = GlobalizationManager.Format(
                                "{0}/{1}/{2}/{3}/{4}.{5}",
                                Settings.Default.HelpBaseUrl,
                                Settings.Default.HelpFileDirectory,
                                GlobalizationManager.CurrentLanguage.IsoName,
                                Controller.ScenarioName,
                                Controller.CurrentStepName,
                                Settings.Default.HelpFileExtension);
                }
                // Empty when there is no controller; SetUpHelpControl then hides the help control.
                return helpUrl ?? "";
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Handlers are cleared only on explicit disposal, not during finalisation.
                if (Controller != null)
                {
                    Controller.ClearEventHandlers();
                }
            }
            base.Dispose( disposing );
        }

        #region Web Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormBase
            // 
            this.Name = "FormBase";
            this.ResumeLayout( false );

        }

        protected virtual void OnReadOnlyChanged(object sender, EventArgs e)
        {
            // Child controls are updated before the event is raised.
            Utils.ReportReadOnlyChangeToChildren(this);

            // Raise the event
            if (ReadOnlyChanged != null)
                ReadOnlyChanged(sender, e);
        }

        protected virtual void OnRequiredChanged(object sender, EventArgs e)
        {
            Utils.ReportRequiredChangeToChildren(this);

            // Raise the event
            if (RequiredChanged != null)
                RequiredChanged(sender, e);
        }
        #endregion

        #region Implementation of IView

        bool IView.IsValid
        {
            get
            {
                MessageContext messageContext = new MessageContext();
                // Validation also moves focus to the first invalid control. The messages go to the
                // controller as scenario messages so other views can show them later.
                if (!IsValid(messageContext, true))
                {
                    // Send the messages to the controller 
                    // for later display by other views
                    Controller.SendScenarioMessages(messageContext);
                    return false;

                }
                return true;
            }
        }

        public bool RequiresValidation()
        {
            // Reading the initiator also clears it, so a second call returns false until another
            // control starts an action.
            IActionControl actionControl = Master.ActionInitiatorControl;
            Master.ActionInitiatorControl = null;
            return (actionControl != null && actionControl.CausesValidation);
        }

        public virtual ICallback GetCallback(string key)
        {
            // An unregistered key throws KeyNotFoundException.
            return RegisteredCallbacks[key];
        }

        /// <summary>
        /// Controller object associated with this form.
        /// </summary>
        public ControllerBase Controller { get; set; }

        #endregion

        public bool Secured { get; set; }
    }
}
