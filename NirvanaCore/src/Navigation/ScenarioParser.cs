using System;
using System.Xml;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

using Nirvana.Core.Common;
using Nirvana.Core.Globalization;
using Nirvana.Core.Navigation.Map;
using Nirvana.Core.Navigation.Model;
using Nirvana.Core.State;
using Nirvana.Core.Properties;
using Scenario = Nirvana.Core.Navigation.Model.Scenario;

namespace Nirvana.Core.Navigation {
    /// <summary>
    /// Parses the ScenarioMap into the framework environment
    /// </summary>
    public static class ScenarioParser {
        
        // To access scenario support variables in scenarioMap context
        internal const string BackStep = "[Back]";
        /// <summary>
        /// Pseudo step names usable in a map. In this file only EntryStep is resolved, by
        /// FindStepInScenario.
        /// </summary>
        internal const string EntryStep = "[Entry]";
        internal const string HelpStep = "[Help]";
        internal const string HomeStep = "[Home]";
        internal const string ReturnStep = "[Return]";

        /// <summary>
        /// Guards loading and adding of the map cache.
        /// </summary>
        static readonly object _mapsLock = new object(); // Single writer multiple reader.

        internal static Dictionary<string, ScenarioMap> InternalScenarioMaps {
            get {
                // Maps are loaded on first use and kept in application state, shared by all
                // sessions.
                Dictionary<string, ScenarioMap> stateScenarioMaps = ScenarioMaps;
                if(stateScenarioMaps == null) {
                    lock(_mapsLock) {
                        if(stateScenarioMaps == null) {
                            stateScenarioMaps = LoadMaps();
                            ScenarioMaps  = stateScenarioMaps;        
                        }
                    }
                }
                return stateScenarioMaps;
            }
        }

        /// <summary>
        /// Adds a map built from an already deserialized Map. If no maps are cached yet a new
        /// dictionary is started; Dictionary.Add throws ArgumentException when a map of that name
        /// exists.
        /// </summary>
        internal static void AddMap(Map.Map map) {
            using(Tracing.NewTraceInputs()) {
                lock(_mapsLock) {
                    Dictionary<string, ScenarioMap> duplicateMaps = ScenarioMaps;

                    duplicateMaps = duplicateMaps ?? new Dictionary<string, ScenarioMap>();

                    ScenarioMap newMap = new ScenarioMap(map);
                    duplicateMaps.Add(newMap.Name, newMap);

                    // Store the new cached lists back to singleton.
                    ScenarioMaps = duplicateMaps;
                }
            }
        }

        /// <summary>
        /// Stored in application state under one key; the getter returns null until maps are loaded
        /// or added.
        /// </summary>
        public static Dictionary<string, ScenarioMap> ScenarioMaps {
            internal set {
                // To make sure no one exists with a reference to another Dictionary, then start over.
                StateManager.Application["__KF_ScenarioMapsKey__"] = null;
                StateManager.Application["__KF_ScenarioMapsKey__"] = value;
            }
            get {
                return (Dictionary<string, ScenarioMap>)StateManager.Application["__KF_ScenarioMapsKey__"];
            }
        }

        internal static bool Loaded {
            get {
                // Reading this loads the maps if they are not cached yet.
                return InternalScenarioMaps != null;
            }
        }

        static Dictionary<string, ScenarioMap> LoadMaps() {
            using(Tracing.NewTraceInputs()) {
                Dictionary<string, ScenarioMap> scenarioMapCache = new Dictionary<string, ScenarioMap>();

                // Each listed assembly gets its own resolver for the ScenarioMap document and its
                // XIncludes. A map that fails to load is logged and skipped, so the cache can end
                // up empty.
                foreach(string mapAssemblyName in Settings.Default.ScenarioMapAssemblies) {
                    Map.Map map = null;

                    try {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(Map.Map));
                        XmlResourceResolver xmlResolver = new XmlResourceResolver(mapAssemblyName);
                        Mvp.Xml.XInclude.XIncludingReader xIncludingReader = new Mvp.Xml.XInclude.XIncludingReader(Settings.Default.ScenarioMap, xmlResolver);
                        xIncludingReader.XmlResolver = xmlResolver;

                        map = (Map.Map)xmlSerializer.Deserialize(xIncludingReader);
                    } catch(Exception mapFailure) {
                        Logging.LogFrameworkException(mapFailure);
                        Logging.LogFrameworkError(Settings.Default.ScenarioMapAssemblyFailedToLoad, mapAssemblyName);
                        continue;
                    }

                    ScenarioMap scenarioMap = new ScenarioMap(map);

                    // Two assemblies yielding maps of the same name make Add throw; this is
                    // outside the try, so loading stops.
                    scenarioMapCache.Add(scenarioMap.Name, scenarioMap);
                }

                return scenarioMapCache;
            }
        }

        #region public members

        /// <summary>
        /// Finds the Scenario with the given fully qualified name
        /// </summary>
        /// <param name="fullyQualifiedScenarioName">The Scenario to find</param>
        /// <returns>The found Scenario, otherwise <c>null</c></returns>
        internal static Scenario FindScenario(string fullyQualifiedScenarioName) {
            using(Tracing.NewTraceInputs(fullyQualifiedScenarioName)) {
                
                if(fullyQualifiedScenarioName == null) {
                    throw new ArgumentNullException("fullyQualifiedScenarioName");
                }

                string mapName = string.Empty;
                string scenarioName = fullyQualifiedScenarioName;

                // The name is "map.scenario". With no dot the map name is empty, so a map with an
                // empty name must exist. Parts after a second dot are ignored: "a.b.c" finds
                // scenario "b" in map "a".
                string[] split = fullyQualifiedScenarioName.Split(new Char[] { '.' });

                if(split.Length > 1) {
                    mapName = split[0];
                    scenarioName = split[1];
                }

                // Reads ScenarioMaps directly, so this never triggers loading; the maps must
                // already be loaded or added.
                Dictionary<string, ScenarioMap> maps = ScenarioMaps;
                if(maps == null) {
                    throw new FrameworkException(string.Format(CultureInfo.InvariantCulture, "ScenarioMaps is null (Loaded={0})", Loaded));
                }

                ScenarioMap scenarioMap = null;

                try {
                    // A missing map becomes a FrameworkException whose message tells an empty
                    // cache from an unknown name.
                    scenarioMap = maps[mapName];
                } catch(KeyNotFoundException) {
                    if(maps.Count == 0) {
                        throw new FrameworkException("No scenariomaps loaded, , are you missing or mistyped some scenariomapassemblies in the configuration?");
                    }
                    
                    throw new FrameworkException(string.Format(CultureInfo.InvariantCulture, "No scenariomap with name '{0}' loaded, are you missing a scenariomapassembly in the configuration?", mapName));
                }

                return scenarioMap != null ? scenarioMap.Scenarios[scenarioName] : null;
            }
        }

        internal static ScenarioMap FindScenarioMap(string mapName) {
            using(Tracing.NewTraceInputs(mapName)) {
                // Goes through InternalScenarioMaps, loading the maps first if needed; an unknown
                // name throws KeyNotFoundException.
                return InternalScenarioMaps[mapName];
            }
        }

        /// <summary>
        /// Finds the step in a given scenario.
        /// </summary>
        /// <param name="scenario">The scenario to search.</param>
        /// <param name="stepName">The step to find.</param>
        /// <returns>The found step, otherwise <c>null</c>.</returns>
        public static Step FindStepInScenario(Scenario scenario, string stepName) {
            using(Tracing.NewTraceInputs(scenario, stepName)) {

                Step foundStep = null;

                // Unbox potentionally boxed step.
                stepName = GlobalizationManager.StringOf(stepName);

                // Null, DBNull or empty step names find nothing. "[Entry]" is replaced by the
                // scenario's entry, so entry="start" makes it find the step named start. The first
                // step with a matching name wins.
                if(scenario != null && stepName.Length > 0) {

                    if(stepName == EntryStep) {
                        stepName = scenario.Entry;
                    }

                    foreach(Step currentStep in scenario.Steps) {
                        if(currentStep.name == stepName) {
                            foundStep = currentStep;
                            break;
                        }
                    }
                }

                return foundStep;
            }
        }


        /// <summary>
        /// Looks up an action by name in a group defined at map level; an unknown group returns
        /// null.
        /// </summary>
        static Map.Action FromMapActionGroup(ScenarioMap scenarioMap, string groupName, string actionName) {
            using(Tracing.NewTraceInputs(scenarioMap, groupName, actionName)) {
                
                if(scenarioMap.ActionGroups.ContainsKey(groupName)) {
                    foreach(Map.Action ma in scenarioMap.ActionGroups[groupName].Action) {
                        if(ma.name == actionName) {
                            return ma;                            
                        }
                    }
                }

                return null;
            }
        }


        /// <summary>
        /// Finds an action in a scenario step.
        /// </summary>
        /// <param name="scenario">The named scenario consisting a step that shall be looked at first</param>
        /// <param name="stepName">The named step in the scenario to find the action name, [Entry] floows the Entry in an scenarino, if null or empty then let scenario be root.</param>
        /// <param name="actionName">The named action to return the actial action from.</param>
        /// <returns>An action found in the current step or if not found in the root. If not found then answer <see langword="null"/>.</returns>
        public static Map.Action FindActionInScenarioStep(Scenario scenario, string stepName, string actionName) {
            using(Tracing.NewTraceInputs(scenario, stepName, actionName)) {

                Map.Action foundAction = null;

                Actions actions = null;

                Step step = FindStepInScenario(scenario, stepName);

                // An unknown, null or empty step name falls back to the scenario's own actions.
                if(step != null) {
                    // find step-actions
                    actions = step.Actions;
                } else {
                    // find scenario-actions
                    actions = scenario.Actions;
                }

                if(actions != null) {
                    
                    // Actions listed directly are searched before groups, and the first group
                    // holding the name wins.
                    if(actions.Action != null) {
                        foreach(Map.Action currentAction in actions.Action) {                        
                            if(currentAction.name == actionName) {
                                foundAction = currentAction;
                                break;
                            }
                        }
                    }

                    if(foundAction == null) {
                        if(actions.ActionGroup != null) {
                                                    
                            foreach(ActionGroup actionGroup in actions.ActionGroup) {
                                // Groups here are references only: one that lists its own actions
                                // throws, and its actions come from the map-level group of that
                                // name.
                                if(actionGroup.Action != null) {
                                    throw new FrameworkException(GlobalizationManager.Format(Settings.Default.ReferenceOnly, actionGroup.name));
                                }

                                foundAction = FromMapActionGroup(scenario.ScenarioMap, actionGroup.name, actionName);
                                if(foundAction != null) {
                                    break;
                                }
                            }
                        }
                    }
                }

                return foundAction;
            }
        }


        /// <summary>
        /// Finds a control in a scenario step.
        /// </summary>
        /// <param name="scenario">The named scenario consisting a step that shall be looked at first</param>
        /// <param name="stepName">The named step in the scenario to find the action name, [Entry] floows the Entry in an scenarino, if null or empty then let scenario be root.</param>
        /// <returns>A array of <see cref="Map.Control"/> to instantiate in current state provider.</returns>
        public static Nirvana.Core.Navigation.Map.Control[] StepControls(Scenario scenario, string stepName) {
            using(Tracing.NewTraceInputs(scenario, stepName)) {

                List<Map.Control> controlsAggregator = new List<Nirvana.Core.Navigation.Map.Control>();

                // A missing step gives an empty array; unlike actions, scenario-level controls are
                // not used.
                Step step = FindStepInScenario(scenario, stepName);

                if(step != null && step.Controls != null) {

                    if(step.Controls.ControlGroup != null) {

                        // Groups here are references too. Controls of the map-level groups are
                        // appended in order, and an unknown group name adds nothing.
                        foreach(ControlGroup controlGroup in step.Controls.ControlGroup) {

                            if(controlGroup.Control != null) {
                                throw new FrameworkException(GlobalizationManager.Format(Settings.Default.ReferenceOnly, controlGroup.name));
                            }

                            if(scenario.ScenarioMap.ControlGroups.ContainsKey(controlGroup.name)) {
                                controlsAggregator.AddRange(
                                   scenario.ScenarioMap.ControlGroups[controlGroup.name].Control
                                 );
                            }

                            controlsAggregator.AddRange(new Map.Control[] { });
                        }
                    }

                    // A step's own control replaces any earlier control of the same name and goes
                    // to the end. With [a, b] from groups, listing a gives [b, a].
                    if(step.Controls.Control != null) {
                        foreach(Map.Control control in step.Controls.Control) {

                            // Remove duplicants
                            new ControlRemover().Remove(controlsAggregator, control.name);

                            // So that we insert the control directly under or after the deepest group of control.
                            controlsAggregator.Add(control);
                        }
                    }
                }

                return controlsAggregator.ToArray();
            }
        }

        // Make sure there are no duplicants in a list, but preserving the original order.
        class ControlRemover {
            string theControl = "";

            bool FindControl(Map.Control control) {
                return control.name == theControl;
            }
            /// <summary>
            /// Removes every control with the target name and keeps the order of the rest. The name
            /// is held in a field for the predicate, so one instance must not be shared between
            /// threads.
            /// </summary>
            internal void Remove(List<Map.Control> controls, string target) {
                theControl = target;
                controls.RemoveAll(new Predicate<Map.Control>(FindControl));
            }
        }
        #endregion
    }
}
