namespace Nirvana.Core.Navigation.Model
{
    using System;
    using Map = Nirvana.Core.Navigation.Map;

    /// <summary>
    /// Holds one scenario node from the map file together with the ScenarioMap that owns it. All
    /// properties are set once in the constructor.
    /// </summary>
    [Serializable]
    public class Scenario
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Scenario"/> class.
        /// </summary>
        /// <param name="scenario">The scenario node loaded from the xml</param>
        public Scenario(Map.Scenario scenario, ScenarioMap map)
        {
            this.ScenarioMap = map;
            this.Actions = scenario.Actions;
            this.Base = scenario.@base;
            this.Controller = scenario.controller;
            this.Entry = scenario.entry;
            this.Generate = scenario.generate;
            // Steps refers to the same array as the xml node, so a change made through either one
            // shows in both.
            this.Steps = scenario.Step;
        }

        #region "Public Properties"

        /// <summary>
        /// Gets ScenarioMap.
        /// </summary>
        public ScenarioMap ScenarioMap { get; private set; }

        /// <summary>
        /// Gets Actions.
        /// </summary>
        public Map.Actions Actions { get; private set; }

        /// <summary>
        /// Gets the base name.
        /// </summary>
        /// <value>The base name.</value>
        public string Base { get; private set; }

        /// <summary>
        /// Gets the controller name.
        /// </summary>
        /// <value>The controller name.</value>
        public string Controller { get; private set; }

        /// <summary>
        /// Gets the Data Entry name.
        /// </summary>
        /// <value>The Data Entry name.</value>
        public string Entry { get; private set; }

        /// <summary>
        /// Gets the actual steps in the scenario
        /// </summary>
        public Map.Step[] Steps { get; private set; }

        public bool Generate { get; private set; }
        #endregion "Public Properties"
    }
}
