/*
 * Runs a subclass's DoProcessing over and over on its own worker thread. Pause, continue and stop
 * requests talk to that thread only through the shared _serviceState field. OnStart sets the state
 * and starts the thread, which authenticates first and then loops: it processes while Running,
 * then sleeps for SleepTime.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using CommonServiceLocator;
using Nirvana.Core;
using Nirvana.Core.Common;
using ThreadState=System.Threading.ThreadState;

namespace Nirvana.Windows {

	///<summary>
	///</summary>
	public abstract class WindowsServiceBase : ServiceBase {
		private IServiceLocator _serviceLocator;
		private Thread _serviceThread;

		private ServiceState _serviceState = ServiceState.Running;

		/// <summary>
		/// Fifteen seconds. This is both the default SleepTime and the longest single sleep, so a
		/// stop request is noticed within about this long.
		/// </summary>
		private static readonly TimeSpan SleepSpan = new TimeSpan(0, 0, 0, 15);
		private TimeSpan _sleepTime = SleepSpan;

		protected WindowsServiceBase() {
			AutoLog = true;
		}

		public enum ServiceState {
			Paused,
			Running,
			Stopped
		}

		public virtual IServiceLocator ServiceLocator {
			get { return _serviceLocator ?? NirvanaContainer.Default; }
			set { _serviceLocator = value; }
		}

		///<summary>
		///</summary>
		///<param name="args"></param>
		protected override void OnStart(string[] args) {
			_serviceState = ServiceState.Running;
			_serviceThread = new Thread(ThreadStart);
			_serviceThread.Start();
			base.OnStart(args);
		}

		///<summary>
		///</summary>
		protected virtual void Authenticate() {
			ServiceLocator.Authentication().Authenticate();
		}

		///<summary>
		///</summary>
		protected virtual void ThreadStart() {
			try {
				Authenticate();
			}
			catch(Exception ex) {
				Logging.LogApplicationException(ex);
				// A failed authentication is logged and the service is asked to stop instead of
				// processing unauthenticated.
				Stop();
			}

			while(_serviceState != ServiceState.Stopped) {
				if(_serviceState == ServiceState.Running) {
					try {
						DoProcessing();
					}
					catch(ThreadAbortException) {
						// Rethrown so an abort from OnStop ends the thread rather than being
						// logged and looping again.
						throw;
					}
					catch(Exception ex) {
						Logging.LogApplicationException(ex);
					}
				}

				TimeSpan timeToSleep = SleepTime;

				// The sleep is split into chunks; a 40 s SleepTime sleeps 15, 15, then 10 s, and
				// timeToSleep goes 40→25→10→-5.
				while(_serviceState != ServiceState.Stopped && timeToSleep.Ticks > 0) {
					if(SleepSpan < timeToSleep) {
						Thread.Sleep(SleepSpan);
					}
					else {
						Thread.Sleep(timeToSleep);
					}
					timeToSleep = timeToSleep.Subtract(SleepSpan);
				}
			}
		}

		///<summary>
		///</summary>
		public virtual TimeSpan SleepTime {
			get { return _sleepTime; }
			set { _sleepTime = value; }
		}

		///<summary>
		///</summary>
		protected abstract void DoProcessing();

		///<summary>
		///</summary>
		protected override void OnStop() {
			// Terminate the thread
			_serviceState = ServiceState.Stopped;
			try {
				// Waits one full sleep chunk plus 2 s (17 s) before aborting.
				if(!_serviceThread.Join(SleepSpan.Add(new TimeSpan(0, 0, 0, 2)))) {
					_serviceThread.Abort();
				}
			}
			catch(ThreadStateException ex) {
				Logging.LogApplicationException(ex);
			}
		}

		///<summary>
		///</summary>
		protected override void OnPause() {
			// While Paused, the loop keeps sleeping but skips DoProcessing.
			_serviceState = ServiceState.Paused;
		}

		///<summary>
		///</summary>
		protected override void OnContinue() {
			_serviceState = ServiceState.Running;
		}
	}
}
