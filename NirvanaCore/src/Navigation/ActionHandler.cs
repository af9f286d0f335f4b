/*
 * Runs a named navigation action from the controller's scenario through a fixed sequence of
 * callbacks. Execute stores the callback container in a field that the private checks then read,
 * so those checks only work once Execute has set it. Authorization, controller approval and view
 * validation must all pass before any callback runs. Then the view-before, controller action,
 * controller-after and view-after callbacks run in order, and the controller moves on if the
 * action names a step. Exceptions inside that sequence go to the controller's error handler, but
 * an unknown action name is thrown to the caller.
 */
namespace Nirvana.Core.Navigation
{
    using System;

    using Nirvana.Core.Process;
    using Nirvana.Core.Security;
    using Nirvana.Core.View;

    public class ActionHandler
    {
        private readonly ControllerBase _controller;
        private readonly IView _view;
        private IActionCallbackContainer _actionCallbackContainer;

        /// <summary>
        /// Binds the handler to whatever ControllerBase.Current returns at construction time.
        /// </summary>
        public ActionHandler(IView view)
            : this(ControllerBase.Current, view)
        {
        }

        internal ActionHandler(ControllerBase controller, IView view)
        {
            _view = view;
            _controller = controller;
        }

        public void Execute(string actionName, IActionCallbackContainer actionCallbackContainer)
        {
            // Must be set before ActionIsAllowedByController runs, because that check reads the
            // field rather than a parameter.
            _actionCallbackContainer = actionCallbackContainer;

            var action = GetAction(actionName);
            
            // Thrown before the try block, so it reaches the caller instead of
            // CallAppropriateOnErrorMethod.
            if (action == null)
                throw new UnknownActionException(actionName);

            try
            {
                // Runs before the checks, so scenario messages are cleared even when the action is
                // then refused.
                _controller.ClearScenarioMessages();

                // The && chain short-circuits. A user without rights never triggers the
                // controller's CanDo callback, and a refused controller never triggers view
                // validation.
                if (CurrentUserIsAllowedToExecuteAction(action) && ActionIsAllowedByController() && ActionIsAllowedByView())
                {

                    // The view callbacks may be null and are then skipped. The two controller
                    // callbacks are run without a null check.
                    var onBeforeInView = _actionCallbackContainer.GetOnBeforeInViewCallback();
                    if (onBeforeInView != null) onBeforeInView.Run();

                    _actionCallbackContainer.GetOnActionInControllerCallback().Run();
                    _actionCallbackContainer.GetOnAfterInControllerCallback().Run();

                    var onAfterInView = _actionCallbackContainer.GetOnAfterInViewCallback();
                    if (onAfterInView != null) onAfterInView.Run();

                    // The step change happens only after every callback has run. A null or empty
                    // step leaves the controller on its current step.
                    if (!string.IsNullOrEmpty(action.step))
                    {
                        _actionCallbackContainer.PassStepParameters();
                        _controller.MoveToStep(action.step);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures from the checks, the callbacks and MoveToStep alike.
                _controller.CallAppropriateOnErrorMethod(ex);
            }
        }

        private bool ActionIsAllowedByView()
        {
            // A view that needs no validation passes without IsValid being read.
            return
                !_view.RequiresValidation() || // no validation needed
                _view.IsValid; // _View is valid
        }

        private bool ActionIsAllowedByController()
        {
            return
                _actionCallbackContainer.GetCanDoInControllerCallback().Check(); // Controller allows it.
        }

        private static bool CurrentUserIsAllowedToExecuteAction(Map.Action action)
        {
            // An action without a feature is open to every user.
            if (String.IsNullOrEmpty(action.feature)) return true;

            var requiredRoles = AuthorizationManager.GetAllowedUserRolesForFeature(action.feature, null);
            // Allowed when the caller ends up with at least one role. For example, if the feature
            // needs Admin and Clerk and the user's active role is Clerk, one role remains and the
            // action runs; with Guest active, none remain.
            return (requiredRoles != null && requiredRoles.Length > 0);
        }

        private Map.Action GetAction(string actionName)
        {
            // Searches the current step first, then retries with an empty step name.
            var action = ScenarioParser.FindActionInScenarioStep(_controller.Scenario, _controller.CurrentStepName, actionName);
            
            return action ??
                        ScenarioParser.FindActionInScenarioStep(_controller.Scenario, string.Empty,
                                                                actionName);
        }
    }

    /// <summary>
    /// Its message is the unknown action name itself.
    /// </summary>
    [Serializable]
    internal class UnknownActionException : Nirvana.Core.Common.FrameworkException
    {
        public UnknownActionException(string message)
            : base(message)
        {
        }

        protected UnknownActionException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public UnknownActionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
      
    }
}
