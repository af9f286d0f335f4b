using System;
using System.Reflection;
using Nirvana.Core.Business;
using Nirvana.Core.Common;
using Nirvana.Core.Navigation;
using Nirvana.Core.Process;
using Nirvana.Core.Security;
using Nirvana.Core.State;

namespace Nirvana.Development.Navigation
{
    /// <summary>
    /// A test navigation provider that drives the current controller's step and scenario methods
    /// through reflection, turning controller errors into exceptions.
    /// </summary>
    public class TestNavigationProvider : NavigationProviderBase
    {
        private const string CurrentViewStateManagerKey = "_ControllerBase_Current_View";
        private const string ScenarioEnteredKey = "__KF_ScenarioEntered__";
        private const string ScenarioReturnedKey = "__KF_ScenarioReturned__";
        private bool _inTransfer;

        /// <summary>
        /// Method that must be implemented for a specific test provider in order to start the navigation process.
        /// </summary>
        public override void Start()
        {
            Clear();
            // The test view must be stored under the current-view key before GoHome runs.
            StateManager.Request[CurrentViewStateManagerKey] = new View.TestView();

            GoHome();
        }

        /// <summary>
        /// Method that must be implemented for a specific test provider in order to stop the navigation process.
        /// </summary>
        /// <param name="restart">if set to <c>true</c> the navigation process will be restarted after the stop call has been completed.</param>
        public override void Stop(NavigationManager.StopReason reason, bool restart)
        {
            Clear();
            AuthenticationManager.Logout();
        }

        /// <summary>
        /// Method that must be implemented for a specific test provder in order to perform the navigation, and call all the appropiate methods (i.e. CallOnEnter).
        /// </summary>
        public override bool Transfer(string target)
        {
            if (!string.IsNullOrEmpty(target))
            {
                #region Preconditions

                // A nested Transfer clears the flag and calls itself again, so it runs as a fresh
                // transfer instead of being refused.
                if (_inTransfer)
                {
                    _inTransfer = false;
                    return Transfer(target);
                }

                #endregion

                try
                {
                    _inTransfer = true;

                    try
                    {
                        // Controller methods run only when the current step differs from the
                        // inbound step.
                        if (ControllerBase.Current.CurrentStepName != ControllerBase.Current.InboundStepName)
                        {
                            CallAppropriateControllerMethods();
                        }
                    }
                    catch (NavigationTransferException te)
                    {
                        // A transfer raised by a controller method redirects to its target. Each
                        // chained redirect adds one level of recursion.
                        _inTransfer = false;
                        return Transfer(te.Target);
                    }
                }
                finally
                {
                    _inTransfer = false;
                }
            }
            // Every path ends here, so the return value is always false, even after the controller
            // methods have run.
            return false;
        }

        private static void CallAppropriateControllerMethods()
        {
            try
            {
                // The entered and returned flags are one-shot: each is cleared before its method
                // is called, so a throw does not repeat it on the next transfer.
                if (Utils.SafeToBool(StateManager.Scenario[ScenarioEnteredKey], false))
                {
                    StateManager.Scenario[ScenarioEnteredKey] = false;
                    CallEnterScenario();
                }
                if (Utils.SafeToBool(StateManager.Scenario[ScenarioReturnedKey], false))
                {
                    StateManager.Scenario[ScenarioReturnedKey] = false;
                    CallOnReturnScenario();
                }
                CallOnEnterStep();
            }
            catch (NavigationTransferException)
            {
                // we need to rethrow transfer exception so the right views are displayed / active.
                throw;
            }
            catch (Exception ex)
            {
                // A transfer raised inside an invoked method arrives wrapped; rethrow it so the right views are displayed / active.
                if (ex.InnerException is NavigationTransferException)
                {
                    // MethodInfo.Invoke wraps exceptions in TargetInvocationException. Unwrapping
                    // lets Transfer catch the NavigationTransferException.
                    throw ex.InnerException;
                }

                // Exception from invoke, get inner exception and store as last exception.
                if (ex.InnerException != null)
                {
                    // The inner exception is kept as LastException, while the controller's error
                    // method receives the wrapping exception.
                    LastException = ex.InnerException;
                }

                CallAppropriateOnErrorMethod(ex);
            }
        }

        private static void CallAppropriateOnErrorMethod(Exception ex)
        {
            CallMethod(ControllerBase.Current, "CallAppropriateOnErrorMethod", new object[] { ex });
        }

        #region Exceptions Handling

        /// <summary>
        /// Gets the Exception that is being thrown during the processing of the navigation.
        /// </summary>
        public static Exception LastException { get; private set; }

        /// <summary>
        /// Clears the last exception.
        /// </summary>
        public static void ClearLastException()
        {
            LastException = null;
        }

        #endregion

        #region Reflection Helper Methods

        private static void CallEnterScenario()
        {
            CallMethod(ControllerBase.Current, "EnterScenario");
        }

        private static void CallOnReturnScenario()
        {
            CallMethod(ControllerBase.Current, "OnReturnScenario");
        }

        private static void CallOnEnterStep()
        {
            CallMethod(ControllerBase.Current, "CallOnEnterStep");
        }

        private static void CallMethod(object target, string methodName)
        {
            CallMethod(target, methodName, null);
        }

        private static void CallMethod(object target, string methodName, object[] parameters)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            // GetMethod returns null when the name is not found, so a renamed controller method
            // fails here with a NullReferenceException.
            MethodInfo method = target.GetType().GetMethod(methodName, flags);
            method.Invoke(target, parameters);
        }
        #endregion

        #region Event Handling

        protected override ControllerBase CreateController(string controllerType)
        {
            ControllerBase controller = base.CreateController(controllerType);
            
            // Both handlers throw BusinessException, so controller errors surface as exceptions in
            // tests. Messages without errors are ignored.
            controller.MessagesSent += OnBusinessError;
            controller.ErrorReceived += OnErrorReceived;
            return controller;
        }

        private static void OnErrorReceived(object sender, MessagesSentEventArgs e)
        {
            throw new BusinessException(e.MessageContext);
        }

        private static void OnBusinessError(object sender, MessagesSentEventArgs e)
        {
            if (e.MessageContext.HasErrorMessages())
                throw new BusinessException(e.MessageContext);
        }

        #endregion
    }
}
