/*
 * Runs a scenario controller. A stack of controllers, kept by the current state provider, holds
 * one controller per active scenario, and each controller keeps its own stack of StepState records
 * for the steps visited in that scenario. Navigation calls such as MoveToStep, MoveToLocalStep and
 * GoBack look up step and action definitions through ScenarioParser, run the leave hooks, push or
 * pop step records and then transfer to the step's target through NavigationManager. Derived
 * controllers add per-step behaviour by filling the BooleanMethodDelegates and VoidMethodDelegates
 * dictionaries under keys built from action, hook and step names. Exceptions raised along the way
 * are sorted by type into overridable OnXxxError handlers, which turn them into MessageContext
 * objects raised through the controller's events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Principal;
using System.Diagnostics;

using Nirvana.Core.Business;
using Nirvana.Core.Common;
using Nirvana.Core.Globalization;
using Nirvana.Core.Navigation;
using Nirvana.Core.Navigation.Map;
using Nirvana.Core.Navigation.Model;
using Nirvana.Core.Properties;
using Nirvana.Core.Resources;
using Nirvana.Core.State;
using Nirvana.Core.Security;
using Nirvana.Core.View;
using CommonServiceLocator;


namespace Nirvana.Core.Process
{
	/// <summary>
	/// Marked serializable, as is the nested StepState it stacks, so the controller together with
	/// its step records can be serialized as one object graph.
	/// </summary>
	[Serializable]
	public class ControllerBase : IDisposable
	{
        /// <summary>
        /// One record per visited step: the map step definition plus the last action name, callback
        /// container and view from the most recent DoAction on that step. DoAction fills Container
        /// and View on the top record, and MoveToStep later reads Container from the record being
        /// left so it can copy step parameters forward.
        /// </summary>
        [Serializable]
        public class StepState
        {
            public Nirvana.Core.Navigation.Map.Step Step { get; set; }

            /// <summary>
            /// Read by both MoveToStep overloads to decide whether the action that caused a move
            /// was a call to another scenario.
            /// </summary>
            public string LastAction { get; set; }

            public IActionCallbackContainer Container { get; set; }

            public IView View { get; set; }
        }

        /// <summary>
        /// The top of the stack is the current step and the bottom is the first step entered in
        /// this scenario. A move to a different step pushes, GoBack pops, and Clear empties it.
        /// </summary>
        private Stack<StepState> _steps = new Stack<StepState>();

		/// <summary>
		/// Returns the names oldest first. Enumerating a Stack yields items top to bottom, so
		/// inserting each one at index 0 reverses that order: after pushes of A, B and C,
		/// enumeration gives C, B, A and the result is [A, B, C].
		/// </summary>
		public string[] StepNames
        {
			get
			{
				var names   = new List<string>();
				foreach( var s in this.Steps )
				{
					names.Insert( 0, s.Step.name );
				}
				return( names.ToArray() );
			}
		}


        internal Stack<StepState> Steps
        {
            get
            {
                return (_steps);
            }
        }

        /// <summary>
        /// Stored on the top StepState, so each step remembers its own last action. The getter
        /// returns null when no step is active, and the setter quietly does nothing in that case.
        /// </summary>
        public string LastActionInCurrentStep
        {
            get
            {
                if (Steps.Count > 0)
                {
                    return (Steps.Peek().LastAction);
                }
                return (null);
            }
            internal set
            {
                if (Steps.Count > 0)
                {
                    Steps.Peek().LastAction = value;
                }
            }
        }

        /// <summary>
        /// Delegate shapes that derived controllers use to register per-step checks (BooleanMethod)
        /// and handlers (VoidMethod) in the dictionaries below.
        /// </summary>
        protected delegate bool BooleanMethod();
        protected delegate void VoidMethod();

        /// <summary>
        /// Keyed by the action name, followed by "At" and the step name when a step is given, and
        /// looked up through GetCanDoDelegate. A missing key means the action is allowed.
        /// </summary>
        private Dictionary<string, BooleanMethod> _booleanMethodDelegates = new Dictionary<string, BooleanMethod>();
        /// <summary>
        /// Holds action handlers under the same key format as the boolean table, and step hooks
        /// under "OnEnterStep" or "OnLeaveStep" plus the step name. GetDoActionDelegate and
        /// CallOnEnterStep index it directly, so a missing key throws KeyNotFoundException there.
        /// </summary>
        private Dictionary<string, VoidMethod> _voidMethodDelegates = new Dictionary<string, VoidMethod>();

        protected Dictionary<string, BooleanMethod> BooleanMethodDelegates
        {
            get { return _booleanMethodDelegates; }
        }

        protected Dictionary<string, VoidMethod> VoidMethodDelegates
        {
            get { return _voidMethodDelegates; }
        }

        private IServiceLocator _serviceLocator = null;

        protected virtual IServiceLocator ServiceLocator
        {
            get
            {
                // Falls back to the shared default container whenever no locator has been set on
                // this instance.
                return (_serviceLocator == null) ? NirvanaContainer.Default : _serviceLocator;
            }
            private set
            {
                _serviceLocator = value;
            }
        }

        #region Properties

        /// <summary>
        /// The controller on top of the controller stack, which is the most recently stacked
        /// scenario. Returns null when there is no stack or the stack is empty.
        /// </summary>
        public static ControllerBase Current
        {
            get
            {
                Stack<ControllerBase> stack = Stack;
                if (stack != null && stack.Count != 0)
                {
                    return (stack.Peek());
                }
                return (null);
            }
        }

        public string InboundScenario
        {
            get { return _inboundScenario ?? string.Empty; }
            internal set { _inboundScenario = value; }
        }

        /// <summary>
        /// Every assignment, even of the same name, clears the previous scenario state and starts a
        /// fresh State.Scenario built from the new name. The getter turns null into an empty
        /// string.
        /// </summary>
        public string ScenarioName
        {
            get { return _scenarioName ?? string.Empty; }
            internal set
            {
                _scenarioName = value;
                if (_scenarioState != null)
                {
                    _scenarioState.Clear();
                }
                _scenarioState = new Nirvana.Core.State.Scenario(ScenarioName);
            }
        }

        /// <summary>
        /// Created lazily on first read, so the getter never returns null. Assigning clears the old
        /// instance's contents before replacing it, so any code still holding the old object sees
        /// it emptied. Assigning null leads to a new empty instance on the next read.
        /// </summary>
        public ScenarioParameter ScenarioParameter
        {
            get { return _scenarioParameter ?? (_scenarioParameter = new ScenarioParameter()); }
            set
            {
                if (_scenarioParameter != null)
                {
                    _scenarioParameter.Clear();
                }
                _scenarioParameter = value;
            }
        }

        /// <summary>
        /// The step that was current just before the latest forward move, or the step popped by
        /// GoBack. It is empty until one of those happens.
        /// </summary>
        public string InboundStepName
        {
            get { return _inboundStepName ?? string.Empty; }
        }

        public string CurrentStepName
        {
            get
            {
                if (CurrentStep != null)
                {
                    return (CurrentStep.name);
                }
                return ("");
            }
        }

        public string EntryStepName
        {
            get { return Scenario.Entry; }
        }

        /// <summary>
        /// Joins the scenario base and the step target. For a base of "/app/" and a target of
        /// "Quote.aspx" the result is "/app/Quote.aspx". Returns an empty string when no step is
        /// active.
        /// </summary>
        public string CurrentStepUrl
        {
            get
            {
                if (CurrentStep != null)
                {
                    return (Scenario.Base + CurrentStep.target);
                }
                return ("");
            }
        }

        /// <summary>
        /// ToArray lists a stack from the top, so index 0 is this current controller and index 1 is
        /// the controller that called it. Returns an empty string when only one controller is
        /// stacked.
        /// </summary>
        public string ParentScenario
        {
            get
            {
                if (Stack.Count == 1)
                {
                    return ("");
                }
                ControllerBase[] controllers = Stack.ToArray();
                return (controllers[1].ScenarioName);
            }
        }

        public int ScenarioCount
        {
            get { return Stack.Count; }
        }

        /// <summary>
        /// Held by the current state provider rather than a static field, so how long the
        /// controller stack lives depends on that provider's storage.
        /// </summary>
        internal static Stack<ControllerBase> Stack
        {
            get { return StateManager.CurrentProvider.StackState; }
        }

        /// <summary>
        /// A snapshot copy ordered from the top. Later pushes or pops on the live stack do not
        /// change it.
        /// </summary>
        public static ReadOnlyCollection<ControllerBase> ControllerStack
        {
            get { return new List<ControllerBase>(Stack).AsReadOnly(); }
        }

        /// <summary>
        /// Built once, on first access, through OnGetModel. The base OnGetModel throws, so a
        /// derived controller must override it before this property is read. Dispose disposes the
        /// cached model and Clear drops the reference to it.
        /// </summary>
        internal ModelBase ControllerModel
        {
            get
            {
                if (_modelBase == null)
                {
                    _modelBase = OnGetModel();
                }
                return (_modelBase);
            }
        }

        /// <summary>
        /// Kept in per-request state under a fixed key, so it is shared by all controllers handling
        /// one request and not stored on any single instance.
        /// </summary>
        protected internal static IView CurrentView
        {
            get { return StateManager.Request[_currentViewStateManagerKey] as IView; }
            internal set { StateManager.Request[_currentViewStateManagerKey] = value; }
        }

        internal Nirvana.Core.Navigation.Map.Control[] CurrentStepControls
        {
            get
            {
                if (CurrentStep != null)
                {
                    return (ScenarioParser.StepControls(Scenario, CurrentStep.name));
                }
                return (null);
            }
        }

        internal Nirvana.Core.State.Scenario ScenarioState
        {
            get { return _scenarioState; }
        }

        internal string ReturnPath
        {
            get { return _returnPath; }
            set { _returnPath = value; }
        }

        /// <summary>
        /// Looked up by name on every access rather than cached, so it always follows the current
        /// ScenarioName.
        /// </summary>
        internal Nirvana.Core.Navigation.Model.Scenario Scenario
        {
            get { return ScenarioParser.FindScenario(ScenarioName); }
        }

        public string InboundAction
        {
            get { return _inboundAction ?? string.Empty; }
            internal set { _inboundAction = value; }
        }

        /// <summary>
        /// Null when the step stack is empty. CurrentStepName, CurrentStepUrl, CurrentStepControls
        /// and CurrentStepAction all check for this before using the step.
        /// </summary>
        internal Nirvana.Core.Navigation.Map.Step CurrentStep
        {
            get
            {
                if (Steps.Count > 0)
                {
                    return (Steps.Peek().Step);
                }
                return (null);
            }
        }

        #endregion

        /// <summary>
        /// Standard dispose pattern: the virtual Dispose(bool) does the work, then finalization is
        /// suppressed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region Actions

        /// <summary>
        /// Looks for the action on the current step first and then at scenario level. A step
        /// action's handler is keyed as action plus "At" plus step name, and a scenario action's
        /// handler by the bare action name. For example, Save on step Pricing uses the key
        /// "SaveAtPricing". Nothing runs when neither level defines the action, but if the map
        /// defines it and no delegate is registered under the key, the lookup throws.
        /// </summary>
        internal void DoAction(string actionName)
        {
            using (Tracing.NewTraceInputs(actionName))
            {
                bool isScenarioAction = false;
                Nirvana.Core.Navigation.Map.Action action = CurrentStepAction(actionName);
                if (action == null)
                {
                    action = CurrentScenarioAction(actionName);
                    isScenarioAction = true;
                }

                if (action != null)
                {
                    VoidMethod doAction = GetDoActionDelegate(actionName, isScenarioAction ? string.Empty : CurrentStepName);
                    doAction();
                }
            }
        }

        /// <summary>
        /// Entry point from a view. Records the action as both the inbound action and the top
        /// step's last action, and stores the container and view on that step for MoveToStep to use
        /// later. Then hands off to ActionHandler. Needs at least one step on the stack, because
        /// Peek throws otherwise. The finally block clears the wait cursor even when the handler
        /// throws.
        /// </summary>
        public void DoAction(string actionName, IActionCallbackContainer actionCallbackContainer, IView view)
        {
            using (Tracing.NewTraceInputs(actionName, actionCallbackContainer))
            {
                try
                {
                    FireSetWaitCursor();
                    InboundAction = actionName;
                    LastActionInCurrentStep = actionName;
                    Steps.Peek().Container = actionCallbackContainer;
                    Steps.Peek().View = view;
                    new ActionHandler(view).Execute(actionName, actionCallbackContainer);
                }
                finally
                {
                    FireClearWaitCursor();
                }
            }
        }

        /// <summary>
        /// An empty step name gives the bare action name as the key. Unlike GetCanDoDelegate, this
        /// indexes the dictionary directly, so an unregistered key throws instead of returning
        /// null.
        /// </summary>
        protected virtual VoidMethod GetDoActionDelegate(string actionName, string stepName)
        {
            string key = actionName + (!string.IsNullOrEmpty(stepName) ? "At" + stepName : string.Empty);
            return VoidMethodDelegates[key];
        }

        /// <summary>
        /// Clears the wait cursor, then raises ErrorReceived with the given context.
        /// </summary>
        public void SendError(MessageContext messageContext)
        {
            using (Tracing.NewTraceInputs(messageContext))
            {
                FireClearWaitCursor();
                FireErrorReceived(messageContext);
            }
        }

        /// <summary>
        /// Raises MessagesSent. SendExceptionMessageContext also uses this to show messages carried
        /// by business and abort exceptions.
        /// </summary>
        public void SendMessages(MessageContext messageContext)
        {
            using (Tracing.NewTraceInputs(messageContext))
            {
                FireMessagesSent(messageContext);
            }
        }

        /// <summary>
        /// Raises ScenarioMessagesSent. ClearScenarioMessages sends an empty context through here.
        /// </summary>
        public void SendScenarioMessages(MessageContext messageContext)
        {
            using (Tracing.NewTraceInputs(messageContext))
            {
                FireScenarioMessagesSent(messageContext);
            }
        }

        /// <summary>
        /// Raises DataBinding for every subscriber.
        /// </summary>
        public void DataBind()
        {
            using (Tracing.NewTraceInputs())
            {
                FireDataBinding();
            }
        }

        /// <summary>
        /// Every AbortAction overload ends by throwing InternalAbortException instead of returning.
        /// Once CallAppropriateOnErrorMethod receives it, OnInternalAbortException handles it and
        /// shows a message only when ShowMessage is set on the exception.
        /// </summary>
        public void AbortAction()
        {
            using (Tracing.NewTraceInputs())
            {
                throw new InternalAbortException();
            }
        }

        public void AbortAction(bool showMessage)
        {
            using (Tracing.NewTraceInputs())
            {
                throw new InternalAbortException(showMessage);
            }
        }

        /// <summary>
        /// Wraps one message code as an error in a new MessageContext and throws through the
        /// MessageContext overload.
        /// </summary>
        public void AbortAction(string messageCode)
        {
            using (Tracing.NewTraceInputs(messageCode))
            {
                var mc = new MessageContext();
                mc.AddErrorMessage(messageCode);
                AbortAction(mc);
            }
        }

        public void AbortAction(MessageContext mc)
        {
            using (Tracing.NewTraceInputs(mc))
            {
                throw new InternalAbortException(mc);
            }
        }

        /// <summary>
        /// An action is allowed only when the map grants its feature and any registered
        /// derived-controller check returns true. The &amp;&amp; skips the derived check when the
        /// feature check already fails. Any exception is passed to the error handlers and the
        /// action is reported as not allowed.
        /// </summary>
        internal bool CanDoAction(string actionName)
        {
            using (Tracing.NewTraceInputs(actionName))
            {
                try
                {
                    return CanUseFeatureForAction(actionName) && CallCanDoActionInDerivedController(actionName);
                }
                catch (Exception ex)
                {
                    CallAppropriateOnErrorMethod(ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns false for an action defined neither on the current step nor at scenario level. A
        /// defined action with no feature is allowed. An action with a feature is allowed only if
        /// the lookup returns at least one role. Errors from that lookup are reported and deny the
        /// action.
        /// </summary>
        public bool CanUseFeatureForAction(string actionName)
        {
            using (Tracing.NewTraceInputs(actionName))
            {
                bool canUse = false;
                Nirvana.Core.Navigation.Map.Action action = CurrentStepAction(actionName);
                if (action == null)
                {
                    action = CurrentScenarioAction(actionName);
                }

                if (action != null)
                {
                    canUse = true;
                    try
                    {
                        if (action.feature != null)
                        {
                            string[] roles = AuthorizationManager.GetAllowedUserRolesForFeature(action.feature, null);
                            canUse = roles != null && roles.Length > 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        canUse = false;
                        CallAppropriateOnErrorMethod(ex);
                    }
                }
                return canUse;
            }
        }

        /// <summary>
        /// The key always includes the current step name when a step is active, so a check
        /// registered under a bare action name is found only when no step is current. With no
        /// registered check, the action is allowed.
        /// </summary>
        internal bool CallCanDoActionInDerivedController(string actionName)
        {
            using (Tracing.NewTraceInputs(actionName))
            {
                BooleanMethod canDo = GetCanDoDelegate(actionName, CurrentStepName);
                return canDo != null ? canDo() : true;
            }
        }

        protected virtual BooleanMethod GetCanDoDelegate(string actionName, string stepName)
        {
            string key = actionName + (!string.IsNullOrEmpty(stepName) ? "At" + stepName : string.Empty);
            if (BooleanMethodDelegates.ContainsKey(key))
            {
                return BooleanMethodDelegates[key];
            }
            return null;
        }

        /// <summary>
        /// Disposes every controller on the stack, which clears each one's steps, state and
        /// handlers, and then empties the controller stack itself.
        /// </summary>
        internal static void ClearAll()
        {
            using (Tracing.NewTraceInputs())
            {
                foreach (ControllerBase controller in Stack)
                {
                    controller.Dispose();
                }
                Stack.Clear();
            }
        }

        /// <summary>
        /// Raises Disposing first, while the scenario state and step stack are still in place, and
        /// only then tears them down and detaches the other event handlers.
        /// </summary>
        internal void Clear()
        {
            using (Tracing.NewTraceInputs())
            {
                FireDisposing();
                if (ScenarioState != null)
                {
                    ScenarioState.Clear();
                }
                ClearEventHandlers();
                _steps.Clear();
                _scenarioState = null;
                _inboundAction = null;
                _inboundScenario = null;
                _scenarioName = null;
                _returnPath = null;
                _modelBase = null;
            }
        }

        #endregion

		#region Stuff for managing process stack
		#region Enter Step overloads
		/// <summary>
		/// MoveToStep(stepName) is for use within controllers to change the flow
		/// of control.
		/// </summary>
		/// <param name="stepName">Name of the view to process to</param>
		protected internal virtual void MoveToStep(string stepName)
		{
            // Splits on the last dot: "Billing.Confirm" gives scenario "Billing" and step
            // "Confirm", and "a.b.c" gives scenario "a.b" and step "c". For "Confirm" there is no
            // dot, so LastIndexOf returns -1, Math.Max clamps the scenario length to 0, and
            // Substring(0) keeps the whole name. A null name becomes an empty string and goes to
            // MoveToLocalStep.
            using (Tracing.NewTraceInputs(stepName))
            {
                stepName = stepName ?? string.Empty;
                int sepIndex         = stepName.LastIndexOf( '.' );
                string scenarioName  = stepName.Substring( 0, Math.Max( sepIndex, 0 ) );	// if not found, will be Substring(0,0)
                stepName             = stepName.Substring( sepIndex + 1 );
                if( scenarioName.Length > 0 )	// named a scenario
                {
                    MoveToStep( scenarioName, stepName );
                }
                else                            // just a local step name
                {
                    MoveToLocalStep( stepName );
                }
            }
		}
		
        /// <summary>
        /// Decides between calling and running the target scenario using the verb of the action
        /// that caused the move, looked up first on the current step and then at scenario level.
        /// With no such action, no verb, or the CallScenario verb, a new controller is stacked on
        /// top of this one and told to move to the step. Any other verb hands the scenario and step
        /// to RunScenario.
        /// </summary>
        protected internal virtual void MoveToStep(string scenario, string stepName)
        {
            using (Tracing.NewTraceInputs(scenario, stepName))
            {
                var cAction = CurrentStepAction(LastActionInCurrentStep);

                if (cAction == null)
                {
                    cAction = CurrentScenarioAction(LastActionInCurrentStep);
                }

                {

                    if (cAction == null || !cAction.verbSpecified || cAction.verb == verb.CallScenario)
                    {
                        var ctrlr = NavigationManager.CallScenario(scenario);

                        // CallScenario may return null, and in that case no step move happens.
                        if (ctrlr != null) ctrlr.MoveToStep(stepName);
                    }
                    else // Do not leave the current scenario in place as this is a run call to a new scenario
                    {
                        NavigationManager.RunScenario(scenario, null, stepName);
                    }
                }
            }
        }

        /// <summary>
        /// Bracketed names are reserved targets handled before any map lookup: [Back] pops a step
        /// in this controller, [Return] leaves the scenario, and [Home] and [Help] go to the
        /// navigation manager. Any other name must exist in the current scenario, or a
        /// FrameworkException is thrown using the NoSuchStep format.
        /// </summary>
        protected internal virtual void MoveToLocalStep(string stepName)
        {
            using (Tracing.NewTraceInputs(stepName))
            {
                switch (stepName)
                {
                    case "[Back]":
                        GoBack();
                        break;
                    case "[Return]":
                        NavigationManager.ReturnScenario();
                        break;
                    case "[Home]":
                        NavigationManager.GoHome();
                        break;
                    case "[Help]":
                        NavigationManager.GoHelp();
                        break;
                    default:
                        {
                            var newStep = ScenarioParser.FindStepInScenario(this.Scenario, stepName);

                            if (newStep != null)
                            {
                                MoveToStep(newStep);
                            }
                            else
                            {
                                throw new FrameworkException(string.Format(System.Globalization.CultureInfo.InvariantCulture, Settings.Default.NoSuchStep, stepName));
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
		/// Go to a different step within this scenario.
		/// </summary>
		/// <param name="newStep"></param>
		protected internal virtual void MoveToStep(Step newStep)
        {
            // Handles three cases. With no current step, the new step is simply pushed. For a
            // different step, the old step's leave hooks run, its name becomes the inbound step,
            // the new step is pushed, and the old step's container parameters are copied into
            // ScenarioParameter. For the same step, that sequence runs only if its last action was
            // not a CallScenario. Every case then transfers to the current step's target.
            // Exceptions go to CallAppropriateOnErrorMethod.
            using (Tracing.NewTraceInputs(newStep))
            {
                try
                {
                    if (CurrentStep == null)
                    {
                        // First step of the controller: pushed without leave hooks, an inbound
                        // step name or parameter copying.
                        Steps.Push(new StepState { Step = newStep });
                    }
                    else if (newStep.name != CurrentStepName || Steps.Count == 0)
                    {
                        // LeaveStep has to run while the old step is still on top, because its
                        // hooks are looked up through CurrentStepName. For the same reason, the
                        // inbound name is captured before the push.
                        LeaveStep();
                        _inboundStepName = CurrentStepName;
                        // Save state for step
                        StepState stepState = Steps.Peek();
                        // The previous top record is kept in stepState before this push, so its
                        // container from the last DoAction can still be read below.
                        Steps.Push(new StepState { Step = newStep });
                        // extract in parameters explicitly defined in the map step
                        foreach (var kvp in stepState.Container.RetrieveStepParameters())
                        {
                            // A later key overwrites an earlier value in ScenarioParameter. The
                            // copy happens before InitializeStepParameters, so an override of that
                            // method sees the copied values.
                            this.ScenarioParameter[kvp.Key] = kvp.Value;
                        }
                        InitializeStepParameters();
                    }
                    else if (newStep.name == CurrentStepName) // e.g. Pricing -->ChangeState-->Pricing
                    {
                        // retrieve inboud action for current step
                        StepState state = Steps.Peek();
                        // Finds this step's last action by searching plain actions first, then
                        // each action group in order, and stops at the first group that contains
                        // it.
                        Nirvana.Core.Navigation.Map.Action actionMap = null;
                        if (state.Step.Actions.Action != null)
                        {
                            actionMap = state.Step.Actions.Action.FirstOrDefault(a => a.name == state.LastAction);
                        }
                        if (actionMap == null && state.Step.Actions.ActionGroup != null)
                        {
                            foreach (var actionGroup in state.Step.Actions.ActionGroup)
                            {
                                actionMap = actionGroup.Action.FirstOrDefault(a => a.name == state.LastAction);
                                if (actionMap != null)
                                {
                                    break;
                                }
                            }
                        }

                        // When the last action on this step was a CallScenario, the stack is left
                        // unchanged and only the transfer below runs.
                        if (actionMap == null || !actionMap.verbSpecified || actionMap.verb != verb.CallScenario)
                        {
                            LeaveStep();
                            _inboundStepName = CurrentStepName;

                            // Save state for step
                            StepState stepState = Steps.Peek();
                            Steps.Push(new StepState { Step = newStep });
                            // extract in parameters explicitly defined in the map step
                            foreach (var kvp in stepState.Container.RetrieveStepParameters())
                            {
                                this.ScenarioParameter[kvp.Key] = kvp.Value;
                            }
                            InitializeStepParameters();

                        }
                    }
                    // Runs in every case, including when the stack was left unchanged, so
                    // navigation goes to the current step's target whenever one is set.
                    if (this.CurrentStep.target != null)
                    {
                        NavigationManager.Transfer(this.Scenario.Base + this.CurrentStep.target);
                    }
                }
                catch (Exception ex)
                {
                    // Call appropriate internal exception methods.
                    CallAppropriateOnErrorMethod(ex);
                }
            }
        }

        /// <summary>
		/// This will top the current step in the stack and tell the previous step its entering it.
		/// </summary>
		protected internal void GoBack()
        {
            // On a scenario's entry step, where only one record exists, going back means leaving
            // the scenario. Otherwise the current step's leave hooks run, the step is popped and
            // recorded as the inbound step, OnReturnScenario is called, and the step now on top is
            // transferred to. That step is not pushed again and its enter hook is not called.
            using (Tracing.NewTraceInputs())
            {
                if (Steps.Count == 1) // user pressed back at a controller entry screen
                {
                    NavigationManager.ReturnScenario();
                }
                else
                {
                    LeaveStep();
                    _inboundStepName = Steps.Pop().Step.name;
                    OnReturnScenario();
                    StepState stepState = Steps.Peek();
                    if ((Steps.Count > 0) && (!string.IsNullOrEmpty(Steps.Peek().LastAction)))
                    {
                        TransferToStep(stepState.Step);
                    }
                    else
                    {
                        TransferToStep(stepState.Step);
                    }
                }
            }
        }
		#endregion

        /// <summary>
        /// Does nothing for a step that has no target.
        /// </summary>
        private void TransferToStep(Step step)
        {
            if (step.target != null)
            {
                NavigationManager.Transfer(this.Scenario.Base + step.target);
            }
        }

        /// <summary>
        /// Returns null when no step is active. Otherwise it searches the current step's actions in
        /// the scenario map.
        /// </summary>
        internal Nirvana.Core.Navigation.Map.Action CurrentStepAction(string action)
        {
            using (Tracing.NewTraceInputs(action))
            {
                return (this.CurrentStep == null)
                    ? null
                    : ScenarioParser.FindActionInScenarioStep(this.Scenario, this.CurrentStep.name, action);
            }
        }

        /// <summary>
        /// Passes an empty step name to the parser for scenario-level actions. DoAction,
        /// CanUseFeatureForAction and GetStepPointedToByAction try this only after the step lookup
        /// returns null.
        /// </summary>
        internal Nirvana.Core.Navigation.Map.Action CurrentScenarioAction(string action)
        {
            using (Tracing.NewTraceInputs(action))
            {
                return ScenarioParser.FindActionInScenarioStep(this.Scenario, "", action);
            }
        }

        /// <summary>
        /// Calls the enter handler of the current step.
        /// </summary>
        internal void CallOnEnterStep()
        {
            using (Tracing.NewTraceInputs())
            {
                // Indexes the dictionary directly, so every step entered through this method needs
                // a registered OnEnterStep delegate or the lookup throws. The two branches differ
                // only by an extra trace scope naming the method when its declaring type is
                // concrete.
                VoidMethod onEnter = VoidMethodDelegates["OnEnterStep" + this.CurrentStepName];
                if (!onEnter.Method.DeclaringType.IsAbstract)
                {
                    using (Tracing.NewTraceInputs(onEnter.Method))
                    {
                        onEnter();
                    }
                }
                else
                {
                    onEnter();
                }
            }
        }

        internal void LeaveStep()
        {
            using (Tracing.NewTraceInputs())
            {
                // Runs the LeavingStep event, then the step's OnLeaveStep hook if one is
                // registered, then ReturnStepParameters. All three use the step still on top of
                // the stack, so callers run this before pushing or popping.
                FireLeavingStep();

                if (VoidMethodDelegates.ContainsKey("OnLeaveStep" + CurrentStepName))
                {
                    VoidMethod onLeaveStep = (VoidMethodDelegates["OnLeaveStep" + CurrentStepName]);
                    if (!onLeaveStep.Method.DeclaringType.IsAbstract)
                    {
                        using (Tracing.NewTraceInputs(onLeaveStep.Method))
                        {
                            onLeaveStep();
                        }
                    }
                    else
                    {
                        onLeaveStep();
                    }
                }

                ReturnStepParameters();
            }
        }

        internal bool IsScenarioAction(string action)
        {
            // The configured help action counts as a scenario action even when the map does not
            // define it.
            return (action == Settings.Default.HelpAction) || (CurrentScenarioAction(action) != null);
        }

        internal void ClearEventHandlers()
        {
            using (Tracing.NewTraceInputs())
            {
                // Drops every subscriber list except Disposing, which Clear raises just before
                // calling this method.
                this._dataBinding    = null;
                this._messagesSent   = null;
                this._scenarioMessagesSent = null;
                this._errorReceived  = null;
                this._leavingStep    = null;
                this._clearWaitCursor = null;
                this._setWaitCursor = null; 
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Backing fields for the custom event accessors below. Each Fire helper checks for null
        /// before invoking, because null means there are no subscribers.
        /// </summary>
        private EventHandler<EventArgs> _disposing;
        private EventHandler<EventArgs> _dataBinding;
        private EventHandler<MessagesSentEventArgs> _messagesSent;
        private EventHandler<MessagesSentEventArgs> _scenarioMessagesSent;
        private EventHandler<MessagesSentEventArgs> _errorReceived;
        private EventHandler<EventArgs> _leavingStep;
        private EventHandler<EventArgs> _setWaitCursor;
        private EventHandler<EventArgs> _clearWaitCursor;
          

		/// <summary>
		/// Key into per-request state under which CurrentView is stored.
		/// </summary>
		private const string _currentViewStateManagerKey = "_ControllerBase_Current_View";

		private string								_inboundAction;
		private string								_inboundScenario;
		private ModelBase							_modelBase;
		private string								_returnPath;
		private string								_scenarioName;
		private ScenarioParameter					_scenarioParameter;
		private Nirvana.Core.State.Scenario			_scenarioState;
		private string								_inboundStepName;

		#endregion

        #region Events

        public event EventHandler<EventArgs> Disposing
        {
            // Every accessor locks on the controller instance, so a subscribe and an unsubscribe
            // running at the same time cannot overwrite each other's change to the delegate field.
            add { lock (this) { _disposing += value; } }
            remove { lock (this) { _disposing -= value; } }
        }

        public event EventHandler<EventArgs> DataBinding
        {
            add { lock (this) { _dataBinding += value; } }
            remove { lock (this) { _dataBinding -= value; } }
        }

        public event EventHandler<MessagesSentEventArgs> MessagesSent
        {
            add { lock (this) { _messagesSent += value; } }
            remove { lock (this) { _messagesSent -= value; } }
        }

        public event EventHandler<MessagesSentEventArgs> ScenarioMessagesSent
        {
            add { lock (this) { _scenarioMessagesSent += value; } }
            remove { lock (this) { _scenarioMessagesSent -= value; } }
        }

        public event EventHandler<MessagesSentEventArgs> ErrorReceived
        {
            add { lock (this) { _errorReceived += value; } }
            remove { lock (this) { _errorReceived -= value; } }
        }

        public event EventHandler<EventArgs> LeavingStep
        {
            add { lock (this) { _leavingStep += value; } }
            remove { lock (this) { _leavingStep -= value; } }
        }

        public event EventHandler<EventArgs> SetWaitCursor
        {
            add { lock (this) { _setWaitCursor += value; } }
            remove { lock (this) { _setWaitCursor -= value; } }
        }

        public event EventHandler<EventArgs> ClearWaitCursor
        {
            add { lock (this) { _clearWaitCursor += value; } }
            remove { lock (this) { _clearWaitCursor -= value; } }
        }

        #endregion

		#region Types

		#endregion

		#region Overridables

		protected virtual void Dispose( bool local )
		{
            using (Tracing.NewTraceInputs(local))
            {
                // Disposes the cached model, if one was built, before Clear drops the reference to
                // it.
                if (_modelBase != null)
                {
                    _modelBase.Dispose();
                }

                Clear();
            }
		}

		/// <summary>
		/// Throws unless overridden. ControllerModel calls this once and caches the result.
		/// </summary>
		protected virtual ModelBase OnGetModel()
		{
            using (Tracing.NewTraceInputs())
            {
                throw new NotImplementedException(RTResources.FWK_00014);
            }
		}

		#region Events:

		protected internal virtual void OnBeforeEnterScenario() {}

        /// <summary>
        /// Initializes step parameters before the OnEnterScenario hook runs, so the hook sees them.
        /// Binding the virtual method to a delegate lets the trace scope record the overriding
        /// method.
        /// </summary>
        internal void EnterScenario()
        {
            InitializeStepParameters();
            System.Action onEnter = OnEnterScenario;
            using (Tracing.NewTraceInputs(onEnter.Method))
            {
                onEnter();
            }
        }

        /// <summary>
        /// Empty by default. Called on scenario entry and after parameters are copied into
        /// ScenarioParameter on each forward step move.
        /// </summary>
        protected virtual void InitializeStepParameters() { }

        protected virtual void OnEnterScenario() { }

        /// <summary>
        /// Runs the OnLeaveScenario hook first and ReturnStepParameters afterwards, the same
        /// hook-then-parameters order used inside LeaveStep.
        /// </summary>
        internal void LeaveScenario()
        {
            System.Action onLeave = OnLeaveScenario;
            using (Tracing.NewTraceInputs(onLeave.Method))
            {
                onLeave();
            }
            ReturnStepParameters();
        }

        protected virtual void OnLeaveScenario() { }

        /// <summary>
        /// Empty by default. Called at the end of LeaveStep and LeaveScenario.
        /// </summary>
        protected internal virtual void ReturnStepParameters() { }

		/// <summary>
		/// Empty by default. GoBack calls it after popping a step and before transferring to the
		/// step below.
		/// </summary>
		protected internal virtual void OnReturnScenario() { }

        #endregion

		#region Support Methods

		/// <summary>
		/// Send a default MessageContext to ControllerBase since passing in null values to SendMessages will
		/// have the effect that all messages for all controllers will be hidden
		/// </summary>
		internal void ClearScenarioMessages()
		{
            using (Tracing.NewTraceInputs())
            {
                this.SendScenarioMessages(new MessageContext());
            }
		}

        protected internal virtual void OnAfterAbortAction()
        {
            using (Tracing.NewTraceInputs())
            {
            }
        }

        /// <summary>
        /// Logs the exception as a framework exception, then reports it as an error through
        /// SendError with the converted message context.
        /// </summary>
        protected internal virtual void OnAuthorizationError(AuthorizationException ex)
        {
            using (Tracing.NewTraceInputs(ex))
            {
                Logging.LogFrameworkException(ex);
                SendError(ExceptionHandler.ExceptionToMessageContext(ex));
            }
        }

        /// <summary>
        /// Not logged. A business exception that carries its own messages has them shown as
        /// ordinary messages through MessagesSent. Otherwise the exception is converted and sent as
        /// an error.
        /// </summary>
        protected internal virtual void OnBusinessError(BusinessException ex) 
        {
            using (Tracing.NewTraceInputs(ex))
            {
                if (ex.MessageContext != null)
                {
                    SendExceptionMessageContext(ex.MessageContext);
                }
                else
                {
                    SendError(ExceptionHandler.ExceptionToMessageContext(ex));
                }
            }
        }

        protected internal virtual void OnFrameworkError(FrameworkException ex)
        {
            using (Tracing.NewTraceInputs(ex))
            {
                Logging.LogFrameworkException(ex);
                SendError(ExceptionHandler.ExceptionToMessageContext(ex));
            }
        }

        /// <summary>
        /// Fallback for anything not matched by a more specific handler. It logs the exception as a
        /// system exception and sends the converted context as an error.
        /// </summary>
        protected internal virtual void OnSystemError(Exception ex)
        {
            using (Tracing.NewTraceInputs(ex))
            {
                Logging.LogSystemException(ex);
                SendError(ExceptionHandler.ExceptionToMessageContext(ex));
            }
        }

        internal void CallAppropriateOnErrorMethod(Exception ex)
        {
            // never bother with a NavigationTransferExceptions
            if( ex is NavigationTransferException )
                throw(ex);
            // Thread aborts are dropped here without logging or raising any event.
            if( ex is System.Threading.ThreadAbortException )
                return;

            // Classifies the inner exception when there is one, otherwise the exception itself.
            // The handlers are tried in the order authorization, abort, business, framework, and
            // the first match handles it. Anything unmatched goes to OnSystemError. A wrapper
            // whose inner exception is a BusinessException therefore reaches OnBusinessError.
            Exception actualEx = GetExceptionOrInnerException(ex);
            if (!HandleIfAuthorizationException(actualEx) && 
                !HandleIfInternalAbortException(actualEx) &&
                !HandleIfBusinessException(actualEx) && 
                !HandleIfFrameworkException(actualEx))
            {
                OnSystemError(actualEx);
            }
        }

        private bool HandleIfAuthorizationException(Exception exception)
        {
            var ex = exception as AuthorizationException;
            if (ex != null)
            {
                OnAuthorizationError(ex);
                return true;
            }
            else
                return false;
        }

        private bool HandleIfBusinessException(Exception exception)
        {
            var ex = exception as BusinessException;
            if (ex != null)
            {
                OnBusinessError(ex);
                return true;
            }
            else
                return false;
        }

        private bool HandleIfInternalAbortException(Exception exception)
        {
            var ex = exception as InternalAbortException;
            if (ex != null)
            {
                OnInternalAbortException(ex);
                return true;
            }
            else
                return false;
        }

        private bool HandleIfFrameworkException(Exception exception)
        {
            var ex = exception as FrameworkException;
            if (ex != null)
            {
                OnFrameworkError(ex);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Unwraps only one level, so an exception wrapped twice is classified by its middle layer.
        /// </summary>
        private static Exception GetExceptionOrInnerException(Exception ex)
        {
            return ex.InnerException ?? ex;
        }

		#region Fire events helper methods

		/// <summary>
		/// Each Fire helper invokes its delegate only when there are subscribers and passes this
		/// controller as the sender.
		/// </summary>
		protected void FireDisposing()
		{
            using (Tracing.NewTraceInputs())
            {
                if (_disposing != null)
                {
                    _disposing.Invoke(this, new EventArgs());
                }
            }
		}

		protected void FireDataBinding()
		{
            using (Tracing.NewTraceInputs())
            {
                if (_dataBinding != null)
                {
                    _dataBinding.Invoke(this, new EventArgs());
                }
            }
        }

		protected void FireMessagesSent(MessageContext messageContext)
		{
            using (Tracing.NewTraceInputs(messageContext))
            {
                if (_messagesSent != null)
                {
                    _messagesSent(this, new MessagesSentEventArgs(messageContext));
                }
            }
		}

		protected void FireScenarioMessagesSent(MessageContext messageContext)
		{
            using (Tracing.NewTraceInputs(messageContext))
            {
                if (_scenarioMessagesSent != null)
                {
                    _scenarioMessagesSent(this, new MessagesSentEventArgs(messageContext));
                }
            }
		}

		protected void FireErrorReceived(MessageContext messageContext)
		{
            using (Tracing.NewTraceInputs(messageContext))
            {
                if (_errorReceived != null)
                {
                    _errorReceived(
                        this,
                        new MessagesSentEventArgs(messageContext)
                        );
                }
            }
		}

		protected void FireLeavingStep()
		{
            using (Tracing.NewTraceInputs())
            {
                if (_leavingStep != null)
                {
                    _leavingStep(this, new EventArgs());
                }
            }
		}

		protected void FireSetWaitCursor()
		{
            using (Tracing.NewTraceInputs())
            {
                if (_setWaitCursor != null)
                {
                    _setWaitCursor(this, new EventArgs());
                }
            }
		}

		protected void FireClearWaitCursor()
		{
            using (Tracing.NewTraceInputs())
            {
                if (_clearWaitCursor != null)
                {
                    _clearWaitCursor(this, new EventArgs());
                }
            }
		}


		/// <summary>
		/// Uses the same step-then-scenario lookup as DoAction. Returns the action's target step,
		/// passed through GlobalizationManager.StringOf, or an empty string when the action is not
		/// found.
		/// </summary>
		private string GetStepPointedToByAction(string actionName)
		{
            using (Tracing.NewTraceInputs(actionName))
            {
                Nirvana.Core.Navigation.Map.Action action = this.CurrentStepAction(actionName);
                if (action == null)
                {
                    action = this.CurrentScenarioAction(actionName);
                }

                if (action == null)
                {
                    return ("");
                }
                else
                {
                    return (Nirvana.Core.Globalization.GlobalizationManager.StringOf(action.step));
                }
            }
		}

        /// <summary>
        /// Sends the error exception message to sender
        /// </summary>
        /// <param name="ex"></param>
        private void OnInternalAbortException(InternalAbortException ex)
        {
            // With ShowMessage false the abort is silent. With a message context, its messages go
            // out as ordinary messages. Without one, the exception is converted and sent as an
            // error.
            using (Tracing.NewTraceInputs(ex))
            {
                if (ex.ShowMessage)
                {
                    if (ex.MessageContext != null)
                    {
                        SendExceptionMessageContext(ex.MessageContext);
                    }
                    else
                    {
                        SendError(ExceptionHandler.ExceptionToMessageContext(ex));
                    }
                }
            }
        }

        /// <summary>
        /// Sends the specified message context. If the message context is
        /// null, sends a default error message.
        /// </summary>
        /// <param name="mc"></param>
        private void SendExceptionMessageContext(MessageContext mc)
        {
            using (Tracing.NewTraceInputs(mc))
            {
                if (mc == null)
                {
                    // Create a default error message
                    var newContext = new MessageContext();
                    // The code is added as an error in the same way AbortAction(string) builds its
                    // context, and it then goes out as an ordinary message through SendMessages.
                    newContext.AddErrorMessage("FWK_00015");
                    SendMessages(newContext);
                }
                else
                {
                    SendMessages(mc);
                }
            }
        }

		#endregion
        #endregion
        #endregion
    }
}
