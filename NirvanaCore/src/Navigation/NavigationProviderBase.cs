using System;
using System.Collections;
using Nirvana.Core.Common;
using Common = Nirvana.Core.Common;

using Nirvana.Core.Properties;
using Nirvana.Core.Process;
using Nirvana.Core.Navigation.Model;
using Nirvana.Core.Globalization;

namespace Nirvana.Core.Navigation
{
	/// <summary>
	/// NavigationProviderBase class. Implements INavigationProvider and
	/// contains all of the default implementations of the methods defined
	/// in the interface.  Some methods are abstract and must be implemented.
	/// Can be overridden completely if the developer implements all functionality
	/// of INavigationProvider.
	/// </summary>
	public abstract class NavigationProviderBase : INavigationProvider
	{
		#region INavigationProvider Members

		// Startup methods

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		public abstract void Start();

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		public abstract void Stop(NavigationManager.StopReason reason, bool restart);

		// Environment methods

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		public abstract bool Transfer(string target);

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		[Obsolete("A ControllerStack is available on the ControllerBase", false)]
		public virtual string WhereAmI
		{
			get
			{
				string ret = "";
				// Each controller on the stack adds a "/Scenario.Step.Action" segment. One
				// controller in "Orders.Checkout", at step "Start" with action "Next", gives
				// "/Orders.Checkout.Start.Next".
				foreach (ControllerBase c in ControllerBase.Stack)
				{
					ret = GlobalizationManager.Format("{0}/{1}.{2}.{3}", ret,
						c.ScenarioName, c.CurrentStepName, c.InboundAction);
				}
				return (ret);
			}
		}

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		public virtual bool RunScenario(string scenario)
		{
			using (Tracing.NewTraceInputs(scenario))
			{
				return RunScenario(scenario, null);
			}
		}

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		public virtual bool RunScenario(string scenario, string returnPath)
		{
			using (Tracing.NewTraceInputs(scenario, returnPath))
			{
				return (RunScenario(scenario, returnPath, String.Empty));
			}
		}

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		public virtual bool RunScenario(string scenario, string returnPath, string stepName)
		{
			using (Tracing.NewTraceInputs(scenario, returnPath, stepName))
			{
				ControllerBase oldController = ControllerBase.Current;
				ScenarioParameter scenParam = null;

				if (oldController != null)
				{
					// Add map name to new scenario name
					if (!scenario.Contains("."))
					{
						string previousScenarioName = oldController.ScenarioName;
						// A bare name is prefixed with the map name of the scenario being left.
						// For example, leaving "Orders.Checkout" and running "Payment" gives
						// "Orders.Payment". If the old name has no dot, the map name is empty and
						// the result is ".Payment".
						scenario = ExtractMapNameFromFullScenario(previousScenarioName) + "." + scenario;
					}

					// Clear controller data and scenario
					oldController.LeaveStep();
					oldController.LeaveScenario();
					// The old ScenarioParameter is read before ClearAll wipes the controllers, so
					// it can be handed to the new scenario. RunScenario replaces the whole stack
					// rather than nesting.
					scenParam = oldController.ScenarioParameter;
					ControllerBase.ClearAll();
				}

				// Call new scenario
				ControllerBase newController = CallScenario(scenario, returnPath, scenParam);

				if (newController != null)
				{
					// A null or empty step name starts the scenario at its entry step.
					if (string.IsNullOrEmpty(stepName))
					{
						newController.MoveToStep(newController.Scenario.Entry);
					}
					else
					{
						newController.MoveToStep(stepName);
					}
					return true;
				}

				return (false);
			}
		}

		private static string ExtractMapNameFromFullScenario(string previousScenarioName)
		{
			// Only the first segment counts as the map name, so "A.B.C" gives "A". A name with no
			// dot gives an empty map name.
			string[] strArray = previousScenarioName.Split(new char[] { '.' });

			if (strArray.Length > 1)
			{
				return strArray[0];
			}

			return string.Empty;
		}

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		public virtual ControllerBase CallScenario(string scenarioName)
		{
			using (Tracing.NewTraceInputs(scenarioName))
			{
				return CallScenario(scenarioName, null);
			}
		}

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		public virtual ControllerBase CallScenario(string newScenarioName, string returnPath)
		{
			using (Tracing.NewTraceInputs(newScenarioName, returnPath))
			{
				return CallScenario(newScenarioName, returnPath, null);
			}
		}

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		public virtual ControllerBase CallScenario(string newScenarioName, string returnPath, ScenarioParameter scenarioParameter)
		{
			using (Tracing.NewTraceInputs(newScenarioName, returnPath, scenarioParameter))
			{
				newScenarioName = FullyQualifyScenario(newScenarioName);

				Scenario scen = FindScenario(newScenarioName);
				// This also throws when the scenario file is not loaded, because FindScenario then
				// returns null for every name.
				if (scen == null)
				{
					throw new FrameworkException(GlobalizationManager.Format(Settings.Default.ScenarioNotFound,
						newScenarioName));
				}

				ControllerBase cont = CreateController(scen.Controller);
				if (cont.ControllerModel == null)
				{
					throw new FrameworkException(Settings.Default.NoDerivedModel);
				}

				cont.ScenarioName = newScenarioName;
				cont.ReturnPath = returnPath;
				// This flag marks a fresh entry. ReturnScenario sets __KF_ScenarioReturned__
				// instead when control comes back from a sub scenario.
				cont.ScenarioState["__KF_ScenarioEntered__"] = true;

				ControllerBase oldController = ControllerBase.Current;
				if (oldController != null)
				{
					oldController.LeaveStep();
					oldController.LeaveScenario();
					cont.InboundScenario = oldController.ScenarioName;
					cont.ScenarioParameter = oldController.ScenarioParameter;
				}
				// An explicit parameter overrides the one inherited from the controller being
				// left.
				if (scenarioParameter != null)
				{
					cont.ScenarioParameter = scenarioParameter;
				}

				// The new controller is on the stack before OnBeforeEnterScenario runs, and before
				// it is returned to the caller.
				ControllerBase.Stack.Push(cont);

				cont.OnBeforeEnterScenario();

				return (cont);
			}
		}

		private static string FullyQualifyScenario(string newScenarioName)
		{
			ControllerBase oldController = ControllerBase.Current;
			string mapName = string.Empty;
			if (oldController != null)
			{
				mapName = ExtractMapNameFromFullScenario(oldController.ScenarioName);
			}

			// fully qualify scenario name
			if (!newScenarioName.Contains("."))
			{
				newScenarioName = mapName + "." + newScenarioName;
			}

			return newScenarioName;
		}

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		protected internal virtual ControllerBase CreateController(string controllerType)
		{
			if (string.IsNullOrEmpty(controllerType))
			{
				return (new ControllerBase());
			}

			// With throwOnError set to true, an unknown type name throws here instead of returning
			// null. The match is case-sensitive.
			Type ct = Type.GetType(controllerType, true, false);

			return (Activator.CreateInstance(ct) as ControllerBase);
		}

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		protected internal virtual Scenario FindScenario(string newScenarioName)
		{
			if (!ScenarioParser.Loaded)
			{
				return (null);
			}

			return (ScenarioParser.FindScenario(newScenarioName));
		}

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		public virtual ControllerBase ReturnScenario()
		{
			using (Tracing.NewTraceInputs())
			{
				// With no current controller or an empty stack, nothing is popped, and the current
				// controller is returned unchanged.
				if (ControllerBase.Current != null && ControllerBase.Stack.Count > 0)
				{
					// pop this scenario from the stack
					using (ControllerBase poppedController = ControllerBase.Stack.Pop())
					{
						// clean up
						poppedController.LeaveStep();
						poppedController.LeaveScenario();

						// If there is no previous controller, 
						// then we are already back at the root scenario.
						// Therefore we should return to the application's home page 
						// or other intro page.
						if (ControllerBase.Stack.Count == 0)
						{
							// Leaving the root scenario goes to its return path. An empty return
							// path falls back to GoHome, which in this base class only returns
							// false.
							string returnPath = poppedController.ReturnPath;
							if (string.IsNullOrEmpty(returnPath))
							{
								GoHome();
							}
							else
							{
								Transfer(returnPath);
							}
						}
						else // there are items on the stack
						{
							// set the inbound scenario
							ControllerBase.Current.InboundScenario = poppedController.ScenarioName;

							// indicate that this scenario has been re-entered 
							// from a sub scenario.
							ControllerBase.Current.ScenarioState["__KF_ScenarioReturned__"] = true;

							// Move back to this scenario
							if (ControllerBase.Current.CurrentStep != null)
							{
								// The resumed scenario re-enters its current step, or its entry
								// step when it never reached one.
								ControllerBase.Current.MoveToStep(ControllerBase.Current.CurrentStep);
							}
							else
							{
								ControllerBase.Current.MoveToStep(
									ControllerBase.Current.EntryStepName);
							}
						}
					}
				}

				return (ControllerBase.Current);
			}
		}

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		public virtual bool GoHome()
		{
			using (Tracing.NewTraceInputs())
			{
				return (false);
			}
		}

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		public virtual bool GoDirectAccess()
		{
			using (Tracing.NewTraceInputs())
			{
				return (false);
			}
		}

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		public virtual bool GoHelp()
		{
			using (Tracing.NewTraceInputs())
			{
				return (Transfer(Settings.Default.HelpPage));
			}
		}

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		public virtual bool GoError()
		{
			using (Tracing.NewTraceInputs())
			{
				// The scenario stack is cleared before the error page, so no scenario state
				// remains from the failed flow.
				Clear();
				return (Transfer(Settings.Default.ErrorPage));
			}
		}

		/// <summary>
		/// See INavigationProvider.
		/// </summary>
		public virtual void Clear()
		{
			using (Tracing.NewTraceInputs())
			{
				if (ControllerBase.Current != null)
				{
					ControllerBase.ClearAll();
				}
			}
		}

		#endregion

	}
}
