/*
 * Static entry point that forwards every navigation request (running, calling and returning from
 * scenarios, home, direct access, help, error, start, stop, transfer and clear) to one
 * INavigationProvider. Each call is wrapped in a tracing scope that records its arguments and
 * closes when the provider returns or throws. The provider is built at most once per request and
 * kept in request state, so all calls within one request share it.
 */
using System;

using Nirvana.Core;
using Nirvana.Core.Properties;
using Nirvana.Core.Common;
using Nirvana.Core.State;
using Nirvana.Core.Globalization;
using Nirvana.Core.Process;

namespace Nirvana.Core.Navigation {
    public static class NavigationManager {

        /// <summary>
        /// Looks up the provider stored in request state under a fixed key; on a miss it builds one
        /// from the configured type name and stores it, so later calls in the same request reuse
        /// that instance.
        /// </summary>
        internal static INavigationProvider CurrentProvider {
            get {
                INavigationProvider provider = null;
                string providerKey = "Nirvana.Core.Navigation.NavigationProviderBase";
                
                provider = StateManager.Request[providerKey] as INavigationProvider;

                // The "as" cast also yields null when the stored value is not an
                // INavigationProvider, so such an entry is overwritten with a fresh provider.
                if(provider == null) {
                    provider = CreateOrResolve<INavigationProvider>(Settings.Default.NavigationProvider);
                    StateManager.Request[providerKey] = provider;
                }

                return provider;
            }
        }

        /// <summary>
        /// A non-empty type name wins over the container; a null or empty name falls back to the
        /// default container's registration for T.
        /// </summary>
        static T CreateOrResolve<T>(string fullyQualifiedTypeName) {
            if(!String.IsNullOrEmpty(fullyQualifiedTypeName)) {
                // throwOnError is true and ignoreCase is false, so an unknown or wrongly cased
                // name throws here instead of returning null; CreateInstance then needs a public
                // parameterless constructor.
                Type returnType = System.Type.GetType(fullyQualifiedTypeName, true, false);
                return (T)System.Activator.CreateInstance(returnType);
            } else {
                return NirvanaContainer.Default.GetInstance<T>();
            }
        }


        #region Public Members

        /// <summary>
        /// The false flag makes use of this property a compiler warning, not an error.
        /// </summary>
        [Obsolete("A ControllerStack is available on the ControllerBase", false)]
        public static string WhereAmI {
            get {
                return CurrentProvider.WhereAmI;
            }
        }
        #endregion

        public static bool RunScenario(string scenario) {

            // The using block disposes the trace scope on both normal return and exception, so the
            // provider's result or exception passes through unchanged.
            using(Tracing.NewTraceInputs(scenario)) {
                return CurrentProvider.RunScenario(scenario);
            }
        }
        
        public static bool RunScenario(string scenario, string returnPath) {
            
            using(Tracing.NewTraceInputs(scenario, returnPath)) {
                return CurrentProvider.RunScenario(scenario, returnPath);
            }
        }

        public static bool RunScenario(string scenario, string returnPath, string stepName) {

            using(Tracing.NewTraceInputs(scenario, returnPath, stepName)) {
                return CurrentProvider.RunScenario(scenario, returnPath, stepName);
            }
        }

        /// <summary>
        /// Unlike RunScenario, the CallScenario overloads return the provider's ControllerBase
        /// rather than a success flag.
        /// </summary>
        public static ControllerBase CallScenario(string scenarioName) {

            using(Tracing.NewTraceInputs(scenarioName)) {
                return CurrentProvider.CallScenario(scenarioName);
            }
        }

        public static ControllerBase CallScenario(string newScenarioName, string returnPath) {

            using(Tracing.NewTraceInputs(newScenarioName, returnPath)) {
                return CurrentProvider.CallScenario(newScenarioName, returnPath);
            }
        }

        public static ControllerBase ReturnScenario() {

            using(Tracing.NewTraceInputs()) {
                return CurrentProvider.ReturnScenario();
            }
        }

        public static bool GoHome() {

            using(Tracing.NewTraceInputs()) {
                return CurrentProvider.GoHome();
            }
        }

        public static bool GoDirectAccess() {

            using(Tracing.NewTraceInputs()) {
                return CurrentProvider.GoDirectAccess();
            }
        }

        public static bool GoHelp() {

            using(Tracing.NewTraceInputs()) {
                return CurrentProvider.GoHelp();
            }
        }

        public static bool GoError() {

            using(Tracing.NewTraceInputs()) {
                return CurrentProvider.GoError();
            }
        }

        public static void Start() {

            using(Tracing.NewTraceInputs()) {
                CurrentProvider.Start();
            }
        }

        /// <summary>
        /// Same as calling Stop(StopReason.TerminateApplication, false): terminate without restart.
        /// </summary>
        public static void Stop() {

            using(Tracing.NewTraceInputs()) {
                CurrentProvider.Stop(StopReason.TerminateApplication, false);
            }
        }

        /// <summary>
        /// Stops the Navigation Engine
        /// </summary>
        /// <param name="reason">A reason for stopping the engine</param>
        /// <param name="restart">A value indicating whether or not to restart the engine</param>
        public static void Stop(StopReason reason, bool restart) {

            using(Tracing.NewTraceInputs()) {
                CurrentProvider.Stop(reason, restart);
            }
        }

        /// <summary>
        /// Internal, so only code inside this assembly can transfer directly to a target.
        /// </summary>
        internal static bool Transfer(string target) {
            
            using(Tracing.NewTraceInputs(target)) {
                return CurrentProvider.Transfer(target);
            }
        }

        /// <summary>
        /// Clears the Navigation State
        /// </summary>
        public static void Clear() {

            using(Tracing.NewTraceInputs()) {
                CurrentProvider.Clear();
            }
        }


        #region Accessors and mutators
        /// <summary>
        /// Read from settings on every access; nothing is cached here.
        /// </summary>
        public static string HomeScenario {
            get {
                return Settings.Default.HomeScenario;
            }
        }
     
        public static string DirectAccessScenario {
            get {
                return Settings.Default.DirectAccessScenario;
            }
        }

        #endregion

        #region Reason Codes

        /// <summary>
        /// Reason the Navigation Engine was stopped
        /// </summary>
        public enum StopReason {
            /// <summary>
            /// User Terminated the Application
            /// </summary>
            TerminateApplication,
            /// <summary>
            /// An unexpected General Error 
            /// </summary>
            ErrorGeneral,
            /// <summary>
            /// An illegal attempt to access the application.
            /// </summary>
            ErrorIllegalAccess,
            /// <summary>
            /// A stop that forces the application to exit
            /// </summary>
            Forced
        }
        #endregion
    }
}
