using System;
using System.Threading;
using System.Windows.Forms;
using CommonServiceLocator;
using Nirvana.Core;
using Nirvana.Core.Common;
using Nirvana.Core.Navigation;
using Nirvana.Core.Process;
using Nirvana.Core.Security;
using Nirvana.Windows.Resources;
using Application=System.Windows.Forms.Application;
using Settings=Nirvana.Windows.Properties.Settings;

namespace Nirvana.Windows.Forms {
	///<summary>
	/// A navigation provider that knows how to navigate from one
	/// windows form to another
	///</summary>
	public class SmartNavigationProvider : NavigationProviderBase {
		private bool _inTransfer;
		private Form _splashForm;
		private bool _aborted;

		public SmartNavigationProvider(IServiceLocator serviceLocator, ISmartShell smartShell, SmartViewFactory smartViewFactory) {
			ServiceLocator = serviceLocator;
			SmartShell = smartShell;
			SmartViewFactory = smartViewFactory;
		}

		protected IServiceLocator ServiceLocator { get; private set; }

		private ISmartShell SmartShell { get; set; }

		/// <summary>
		/// The current view factory
		/// </summary>
		protected SmartViewFactory SmartViewFactory { get; set; }

		/// <summary>
		/// True at first so Start's loop runs at least once. Init clears it, so the loop repeats
		/// only when Stop sets it again.
		/// </summary>
		private bool _restart = true;
		
		private void Init() {
			_restart = false;
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
			Application.ThreadException += Application_ThreadException;

			// Authentication runs only when the user is not already authenticated, so a restart
			// does not ask again.
			if(!AuthenticationManager.IsAuthenticated) {
				AuthenticationManager.Authenticate();
			}
		}

		/// <summary>
		/// Initialize the navigation and transfer to the home controller and view
		/// </summary>
		public override void Start() {
			using(Tracing.NewTraceInputs()) {
				try {
					while(_restart) {
						// Reset on each pass. A Stop raised while going home sets it, and the
						// message loop is then skipped.
						_aborted = false;
						Init();

						if(GoHome() && !_aborted) {
							CloseSplash();
							// Runs without a main form until Application.ExitThread is called,
							// from Stop or from the shell closing.
							Application.Run();
						}
					}
				}
				catch(Exception ex) {
					// Any exception ends the whole restart loop, not just the current pass.
					Logging.LogApplicationError(ex.ToString());
					CloseSplash();
					// When masking is on, only a generic text is shown; the details go only to the
					// log.
					if(Nirvana.Core.Properties.Settings.Default.MaskGeneralExceptions) {
						MessageBox.Show(RTResources.UnexpectedException);
					}
					else {
						MessageBox.Show(ex.ToString());
					}
				}
				finally {
					CloseSplash();
				}
			}
		}

		private void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
			HandleException(e.Exception.ToString());
		}

		private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
			// ExceptionObject need not be an Exception; Convert.ToString also accepts null.
			HandleException(Convert.ToString(e.ExceptionObject));
		}

		private static void HandleException(string msg) {
			Logging.LogApplicationError(msg);
			MessageBox.Show(RTResources.UnexpectedException);
		}

		/// <summary>
		/// Start the navigation process at the home scenario
		/// </summary>
		/// <returns></returns>
		public override bool GoHome() {
			using(Tracing.NewTraceInputs()) {
				return RunScenario(NavigationManager.HomeScenario);
			}
		}

		/// <summary>
		/// Abort the navigation process
		/// </summary>
		public override void Stop(NavigationManager.StopReason reason, bool restart) {
			using(Tracing.NewTraceInputs()) {
				_aborted = true;
				_restart = restart;

				// A plain TerminateApplication leaves the loop running here.
				// SmartShellBase.OnFormClosed ends it when the shell closes.
				if(_restart || reason == NavigationManager.StopReason.Forced) {
					Application.ExitThread();
				}
			}
		}

		/// <summary>
		/// Transfer to a target
		/// </summary>
		/// <param name="target"></param>
		public override bool Transfer(string target) {
			using(Tracing.NewTraceInputs(target)) {
				try {
					// A re-entrant call is turned into a NavigationTransferException, handled by
					// the catch below.
					if(_inTransfer) {
						throw new NavigationTransferException(target);
					}
					_inTransfer = true;
					if(!String.IsNullOrEmpty(target)) {
						FormBase form = SmartViewFactory.Create(target);
						form.Controller = ControllerBase.Current;
						SmartShell.Show(form);
						return true;
					}
				}
				catch(NavigationTransferException tEx) {
					// The flag is cleared before the retry so the retry is not rejected as
					// re-entry. A NavigationTransferException from creating or showing the view
					// redirects to its Target.
					_inTransfer = false;
					return Transfer(tEx.Target);
				}
				finally {
					_inTransfer = false;
				}
				// A null or empty target shows nothing and returns false.
				return false;
			}
		}

		/// <summary>
		/// Executes scenario using the <code>IController</code> 
		/// identified.
		/// 
		/// </summary>
		/// <param name="scenario">The scenario.</param>
		/// <returns></returns>
		public override bool RunScenario(string scenario) {
			// do not cache any of the views during this scenario
			SmartViewFactory.ClearCache();

			return base.RunScenario(scenario);
		}

		/// <summary>
		/// Executes the scenario identified
		/// </summary>
		/// <param name="scenario"></param>
		/// <param name="returnPath"></param>
		/// <returns></returns>
		public override bool RunScenario(string scenario, string returnPath) {
			// do not cache any of the views during this scenario
			SmartViewFactory.ClearCache();

			return base.RunScenario(scenario, returnPath);
		}

		private void ShowSplash() {
			if(_splashForm == null) {
				// Throws when the configured type cannot be loaded; the name's case must match.
				Type masterFormType = Type.GetType(Settings.Default.SplashFormTypeName, true, false);
				_splashForm = Activator.CreateInstance(masterFormType) as Form;
				_splashForm.StartPosition = FormStartPosition.CenterScreen;
				_splashForm.ShowInTaskbar = false;
				_splashForm.TopMost = true;
				_splashForm.Cursor = Cursors.AppStarting;
				_splashForm.Show();
				_splashForm.Refresh();
			}
		}

		private void CloseSplash() {
			if(_splashForm != null) {
				_splashForm.Close();
				// Cleared so CloseSplash can be called again, as the catch and finally both do,
				// and ShowSplash can build a new one.
				_splashForm = null;
			}
		}
	}
}
