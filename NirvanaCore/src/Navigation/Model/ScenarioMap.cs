/// <summary>
/// NirvanaCore
/// ScenarioMap.cs
/// </summary>
namespace Nirvana.Core.Navigation.Model
{
    using System;
    using System.Collections.Generic;
    using Map = Nirvana.Core.Navigation.Map;

    /// <summary>
    /// This class maintains the Maps in the application.
    /// </summary>
    [Serializable]
    public class ScenarioMap
    {
        #region "Private Fields"

        /// <summary>
        /// This stores the action groups
        /// </summary>
        private Dictionary<string, Map.ActionGroup>  _actionGroups = new Dictionary<string, Map.ActionGroup>();

        /// <summary>
        /// This stores the control groups
        /// </summary>
        private Dictionary<string, Map.ControlGroup> _controlGroups = new Dictionary<string, Map.ControlGroup>();

        /// <summary>
        /// This stores the Scenario
        /// </summary>
        private Dictionary<string, Scenario> _scenarios = new Dictionary<string, Scenario>();

        #endregion "Private Fields"

        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the ScenarioMap class.
        /// </summary>
        /// <param name="map">Map instance of the xml file.</param>
        public ScenarioMap(Map.Map map)
        {
            // A null or empty map name becomes an empty string, so Name starts out non-null for
            // ToString.
            this.Name = String.IsNullOrEmpty(map.name) ? String.Empty : map.name;

            // Each of the three lists is optional in the xml. A missing list leaves its dictionary
            // empty.
            if (map.Scenario != null)
                foreach (Map.Scenario scenario in map.Scenario)
                    this._scenarios.Add(scenario.name, new Scenario(scenario, this));

            // Action groups and control groups follow the same rule: names must be unique and
            // non-null.
            if (map.ActionGroups != null)
                foreach (Map.ActionGroup actionGroup in map.ActionGroups)
                    this._actionGroups.Add(actionGroup.name, actionGroup);

            if (map.ControlGroups != null)
                foreach (Map.ControlGroup controlGroup in map.ControlGroups)
                    this._controlGroups.Add(controlGroup.name, controlGroup);
        }
        #endregion "Constructors"

        #region "Public Properties."

        /// <summary>
        /// Gets ActionGroups.
        /// </summary>
        public Dictionary<string, Map.ActionGroup> ActionGroups
        {
            // The live dictionary is returned, so callers can add or remove entries after
            // construction.
            get { return this._actionGroups; }
        }

        /// <summary>
        /// Gets ControlGroups.
        /// </summary>
        public Dictionary<string, Map.ControlGroup> ControlGroups
        {
            get { return this._controlGroups; }
        }

        /// <summary>
        /// Gets Scenarios.
        /// </summary>
        public Dictionary<string, Scenario> Scenarios
        {
            get { return this._scenarios; }
        }

        /// <summary>
        /// Gets  or Sets Name of the Scenario.
        /// </summary>
        /// <value>The Name</value>
        public string Name { get; set; }

        #endregion "Public Properties."

        #region "Public Methods."

        /// <summary>
        /// This method is used to represent the Scenario as string
        /// </summary>
        /// <returns>Returns the string representation of Scenario</returns>
        public override string ToString()
        {
            return Name;
        }
        #endregion "Public Methods."
    }
}
