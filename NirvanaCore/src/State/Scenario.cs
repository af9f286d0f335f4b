/*
 * Holds serializable state for one named scenario: a flat key/value table plus a table per step,
 * created on first use by step name. The current step is found through the active controller's
 * step name, and Clear empties both levels.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Nirvana.Core.Process;

using SCom = Nirvana.Core.Common;

namespace Nirvana.Core.State
{
	[Serializable]
	public class Scenario : IEquatable<Scenario>
	{
		private readonly string _scenarioName;

		private Hashtable _state;
		private readonly Dictionary<string, Hashtable> _steps;

		/// <summary>
		/// Sets no fields, so the name, state table and step dictionary stay null.
		/// </summary>
		private Scenario()
		{
			using (SCom.Tracing.NewTraceInputs())
			{
			}
		}

		internal Scenario(string scenarioName)
		{
			using (SCom.Tracing.NewTraceInputs(scenarioName))
			{
				_scenarioName = scenarioName;
				_state = new Hashtable();
				_steps = new Dictionary<string, Hashtable>();
			}
		}

		public string Name
		{
			get
			{
				return _scenarioName;
			}
		}

		public Hashtable CurrentStep
		{
			get
			{
			    return Step(ControllerBase.Current.CurrentStepName);
			}
		}

		private Dictionary<string, Hashtable> Steps
		{
			get { return _steps; }
		}

		public object this[string key]
		{
			get
			{
				return _state[key];
			}
			set
			{
				_state[key] = value;
			}
		}

		#region IEquatable<Scenario> Members

		/// <summary>
		/// Scenarios are equal when their names match; the state they hold is not compared.
		/// </summary>
		bool IEquatable<Scenario>.Equals(Scenario s)
		{
			bool result;

			using (SCom.Tracing.NewTraceInputs(s))
			{
				result = this.Name == s.Name;
			}

			return result;
		}

		#endregion

		public void Clear()
		{
			using (SCom.Tracing.NewTraceInputs())
			{
				if (_state != null)
				{
					_state.Clear();
				}
			}

			ClearSteps();
		}

		/// <summary>
		/// Returns the same Hashtable for a step name on every call, creating an empty one on first
		/// request, so callers can write into the returned table directly.
		/// </summary>
		public Hashtable Step(string stepName)
		{
			Hashtable step;

			using(SCom.Tracing.NewTraceInputs(stepName))
			{
				if (!Steps.ContainsKey(stepName))
				{
					Steps[stepName] = new Hashtable();
				}

				step = Steps[stepName];
			}

			return step;
		}

		/// <summary>
		/// Each step table is emptied before the dictionary is cleared, so tables that callers
		/// still hold also end up empty.
		/// </summary>
		private void ClearSteps()
		{
			using (SCom.Tracing.NewTraceInputs())
			{
				foreach (string key in Steps.Keys)
				{
					Steps[key].Clear();
				}
			}

			Steps.Clear();
		}
	}
}
