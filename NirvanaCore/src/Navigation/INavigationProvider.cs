using System;
using Nirvana.Core.Process;


namespace Nirvana.Core.Navigation
{
	public interface INavigationProvider
	{
        /// <summary>
        /// Clears HttpState (state variables) and resets the current scenario.
        /// </summary>
        void Clear();

        /// <summary>
        /// Indicates to the INavigationProvider that the last action taken ended with an error.
        /// By registering messages and informing the INavigationProvider, the JumpStateController is able to
        /// present more intelligent messages to the user and thereby helping him proceed to the next appropriate action.
        /// </summary>
        /// <returns>indication whether navigation could be continued (true) or error was never handled, and client is responsible for redirecting to error screen which otherwise would have been invoked automatically in this method (false).</returns>
        /// <exception cref="System.InvalidOperationException">there isn't any errors or abortmessages which was not handled by INavigationProvider</exception>
        bool GoError();

        /// <summary>
        /// Request for showing context sensitive help. The TopicKey is used to map a Uri found in http state. If not found default initial help url will show the main help
        /// Depening on wherever a scenario is started by RunScenario or CallScenario it will overrule the topic key and show the differernt ressources throughout the scenario
        /// </summary>
        /// <returns>Indication wherever navigation could be continued (true) or no help could be found and client is responsible for redirecting to help undefined screen (false).</returns>
        bool GoHelp();

        /// <summary>
        /// Indicates to the INavigationProvider that it should go back to its initial main view.
        /// </summary>
        /// <returns>indication whether navigation could be continued (true) or home was never registered as an initial scenario, and client is responsible for only starting the INavigationProvider without transferring control to it (false).</returns>
        bool GoHome();



        /// <summary>
        /// Followes a list of target url's meaning that the current client must before opening the next step in the list be able to determin that the current step was completed succesfully for example an webform has been posted back with all nessesary infomation present.
        /// If the current client is able to figure out that instead an error has occurred it will not procede to next step instead it will go to the <see cref="GoError"/> indepening on how the view deals with indeterminate errors (like for eks pressing a potenial action control and then getting no performAction). By giving the URL "JUMP" then the next action control prestent on the current resource will be simulated, the main intention of giving the direct URL is for more effecient navagation or pipelining of webservice calls.
        /// </summary>
        bool GoDirectAccess();

        /// <summary>
        /// Request for preparing server state of the INavigationProvider, and correctly request the Dispatcher to select the correct userinterface representation.
        /// </summary>
        /// <exception cref="JumpSystemException">There was an error preparing server state of the INavigationProvider.</exception>
        void Start();

        /// <summary>
        /// Request for returning control to calling scenario when an sub scenario has been executed.
        /// AbstractController will always be in the final state when invoking this function.
        /// if Redirect != null.
        /// </summary>
        ControllerBase ReturnScenario();            

        /// <summary>
        /// Request for starting a child scenario. Notice that a TransferEndEvent may be raised if the scenario is non-sequential and have several end events.
        /// </summary>
        /// <param name="scenario">the name of the scenario, should match a file with [scenarioname]Map.xml</param>
        bool RunScenario(String scenario);

        /// <summary>
        /// Request for section in current INavigationProvider to receive control by using a map.
        /// </summary>
        /// <param name="target">The namespace of the target to use when the client is redirected.</param>
        /// <returns>AbstractController will always be in the final state when invoking this function. 
        /// Client HttpModule is responsible for doing redirection/forwarding to the new namespace.</returns>
        /// <exception cref="JumpStateException">StateMachine is not in a valid state for accepting the event, or target is invalid.</exception>
        bool Transfer(String target);

        /// <summary>
        /// Request for starting a child scenario and declar from where the child scenario may be exited,prefix them with ? 
        /// </summary>
        bool RunScenario(string scenario, string returnPath);

        /// <summary>
        /// Request for starting a child scenario and declar from where the child scenario may be exited,prefix them with ? 
        /// </summary>
        bool RunScenario(string scenario, string returnPath, string stepName);

        /// <summary>
        /// Request for call a child scenario
        /// </summary>
        /// <param name="scenarioName">the child scenario to be started</param>
        /// <returns>Current Controller subclass instance in the scenario stack.</returns>
        ControllerBase CallScenario(string scenarioName);

        /// <summary>
        /// Request for call a child scenario
        /// </summary>
        /// <param name="newScenarioName">the child scenario to be started</param>
        /// <param name="returnPath">the declared return paths from the child scenario this scenario is prefixed with ?</param>
        /// <returns>Current Controller subclass instance in the scenario stack.</returns>
        ControllerBase CallScenario(string newScenarioName, string returnPath);

        /// <summary>
        /// Request for aborting the scenario and returning control to an default navigation page like logout 
        /// foreach reason there can be several return navigation pages declared.
        /// </summary>
        /// <param name="reason">the reason for abort must be one of the enum no other value is allowed.</param>
        /// <param name="restart">used to determin if navigation should restart by executing the "startjump" function.</param>
        /// <exception cref="ArgumentException">the specified reason is not defined in NavigationManager.StopReason</exception>
        void Stop(NavigationManager.StopReason reason, bool restart);

        /// <summary>
        /// Contains the current namespace of the active view.
        /// According to the view state, this method uses the map to determine the predecessor of the current view. eks: "/prj/RegAcc/API/RegInsertEmployeeData".
        /// </summary>
        [Obsolete("A ControllerStack is available on the ControllerBase")]
        String WhereAmI { get; }
	}
}
