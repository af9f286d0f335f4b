using System;
using System.Resources;
using System.Collections;
using System.Globalization;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Nirvana.Core.Resources;
using Nirvana.Core.Common;
using Nirvana.Core.Common.Configuration;
using Nirvana.Core.Common.Enums;

namespace Nirvana.Core.Batch
{
	/// <summary>
	/// Implements a MasterJob design pattern.
	/// </summary>
	public abstract class MasterJobBase : IDisposable
	{
		#region data

		private readonly Guid _uniqueId = Guid.NewGuid();

		private int _errorLevel;

		private string _name;

		private Hashtable _runParameters;

		/// <summary>
		/// WorkerJobs that contain the relations from Worker's UID to the
		/// both the Unique ID's of Worker's WorkerJob as well as the UID's of the 
		/// WorkQueues that is used by the Worker.
		/// </summary>
		private Hashtable _workerJobQueues;

		/// <summary>
		/// Contains a collection of this MasterJob's WorkerJobs that reports
		/// to it in a recursive master/worker relationship.
		/// </summary>
		private Collection<WorkerJobBase> _workerJobs;

		/// <summary>
		/// Contains an array of each WorkQueue loaded and used by this MasterJob.
		/// </summary>
		private WorkQueueBase[] _workQueues;

		public Guid UniqueId
		{
			get
			{
				return _uniqueId;
			}
		}

		/// <summary>
		/// Holds the friendly name of the MasterJob.
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		/// <summary>
		/// Holds the name, value pairs parameters passed into
		/// the MasterJob at run time.
		/// </summary>
		protected virtual Hashtable Parameters
		{
			get
			{
				return _runParameters;
			}
		}

		/// <summary>
		/// Gets the collection of  WorkerJobs supported in this MasterJob.
		/// </summary>
		protected virtual Collection<WorkerJobBase> WorkerJobs
		{
			get
			{
				return _workerJobs;
			}
		}

		/// <summary>
		/// Gets the default WorkerJob for this MasterJob.
		/// </summary>
		public WorkerJobBase DefaultWorkerJob
		{
			get
			{
				// This is only valid after OnInitializeWorkQueues, because before that WorkerJobs
				// is null; the base layout assumes the default worker sits at index 0.
				return WorkerJobs[0];
			}
		}

		/// <summary>
		/// Gets the default WorkQueue out of the WorkQueues contained
		/// in this MasterJob.
		/// </summary>
		public WorkQueueBase DefaultWorkQueue
		{
			get
			{
				// Resolved through the worker-to-queue mapping, so it is null if the default
				// worker was never mapped.
				return OnGetWorkQueue(WorkerJobs[0]);
			}
		}

		/// <summary>
		/// Holds an int value representing any error that has occurred during
		/// the runtime of the MasterJobBase.  This value is returned as an
		/// exit code to the operating system. 
		/// 
		/// A return value of non-zero indicates an error has occurred. A zero
		/// indicates no errors have occurred.
		/// </summary>
		protected virtual int ErrorLevel
		{
			get
			{
				return _errorLevel;
			}
			set
			{
				_errorLevel = value;
			}
		}

		#endregion

		#region constructors/cleanup

		protected MasterJobBase()
		{
		}

		public void Dispose()
		{
			Dispose(true);
			// Take this object off the GC chain
			GC.SuppressFinalize(this);
		}

		#endregion

		#region event handlers

		protected virtual WorkQueueBase OnGetWorkQueue(WorkerJobBase workerJob)
		{
			// If there is no relationship in memory about the worker's workqueue, return null.
			if (_workerJobQueues != null)
			{
				WorkQueueBase workQueue;

				// Look up the requested Worker's WorkQueue from the hashtable.
				Object lookup = _workerJobQueues[workerJob.UniqueId.ToString()];

				// Actual type in lookup are WorkQueueBase object.
				workQueue = lookup as WorkQueueBase;
				return workQueue;
			}
			else
			{
				return null;
			}
		}

		protected virtual void OnSetWorkQueue(WorkerJobBase workerJob, WorkQueueBase workQueue)
		{
			// Create  workerJobQueues if necessary.
			if (_workerJobQueues == null)
			{
				// The table is created lazily, so OnGetWorkQueue returns null for every worker
				// until a queue has been set.
				_workerJobQueues = new Hashtable();
			}

			// If the workerJob is NOT in the list, add the workerJob and WorkQueue relationship.
			if (OnGetWorkQueue(workerJob) == null)
			{
				// Hashtable.Add throws on an existing key, so replacing a mapping goes through the
				// indexer below.
				_workerJobQueues.Add(workerJob.UniqueId.ToString(), workQueue);
			}
			else
			{
				// Update the WorkQueue.
				_workerJobQueues[workerJob.UniqueId.ToString()] = workQueue;
			}
		}

		#endregion

		#region virtual methods

		/// <summary>
		/// The pipeline is fixed: detect, lock, initialize, fill, process, after-process. Cleanup
		/// runs once locking has succeeded, and unlock runs even if locking itself threw. Any
		/// exception becomes ErrorLevel instead of propagating.
		/// </summary>
		public virtual int Run(Hashtable parameters)
		{
			using (Tracing.NewTraceInputs(parameters))
			{
				// Stored before any hook runs so that overrides can read Parameters.
				_runParameters = parameters;
				// Reset so that a second Run on the same instance does not report the previous
				// result.
				ErrorLevel = 0;

				try
				{
					LogInfo(RTResources.MessageStarting);
					// OnDetectWork detects any work prior to locking the Job, etc.
					// The Job may report back that it does not have anything
					// to do. This method allows the Job the decision
					// to either continue or abort.
					if (OnDetectWork())
					{
						LogInfo(RTResources.MessageWorkDetected);
						// Indicates the job is heading towards the processing stage...

						try
						{
							// Lock the Job down against concurrency.
							LogInfo(RTResources.MessageLockingJob);
							// OnLockJob sits inside the try, so OnUnlockJob is called even when
							// locking throws; an OnUnlockJob override must cope with a lock that
							// was never taken.
							OnLockJob();

							try
							{
								// Initialize the WorkQueues.
								LogInfo(RTResources.MessageInitializingWorkQueues);
								OnInitializeWorkQueues();

								// Fill the WorkQueues for processing.
								LogInfo(RTResources.MessageFillingWorkQueues);
								OnFillWorkQueues();

								// Process the WorkQueues.
								LogInfo(RTResources.MessageProcessingWorkQueues);
								OnProcessWorkQueues();
								LogInfo(RTResources.MessageAfterProcessingWorkQueues);
								OnAfterProcessWorkQueues();
							}
							finally
							{
								LogInfo(RTResources.MessageCleaningUpWorkQueues);
								OnCleanupWorkQueues();
							}
						}
						finally
						{
							LogInfo(RTResources.MessageUnlockingJob);
							OnUnlockJob();
						}
					}
					else
					{
						LogInfo(RTResources.MessageNoWorkDetected);
					}
				}
				catch (FrameworkException frameworkException)
				{
					// FrameworkException is caught ahead of the general handler only to log it
					// differently; the base ExceptionToErrorLevel returns 1 for both.
					ErrorLevel = ExceptionToErrorLevel(frameworkException);

					LogError(RTResources.ErrorTerminatingWithFwkEx);

					Logging.LogFrameworkException(frameworkException);
				}
				catch (Exception exception)
				{
					ErrorLevel = ExceptionToErrorLevel(exception);
					
					LogError(RTResources.ErrorTerminatingWithSysEx);

					Logging.LogSystemException(exception);
				}

				LogInfo(RTResources.MessageTerminatingWithErrorLevel, ErrorLevel);

				// Return the integer value to aid reporting or automated monitoring.
				// A value of zero indicates the job ran successfully.
				// A non-zero value indicates an error occurred during job execution.
				return ErrorLevel;
			}
		}

		/// <summary>
		/// Detects any work that needs to be completed.  
		/// <P>
		/// A job may report back that it does not have anything
		/// to do. This method allows the job the decision
		/// that there is anything to do.
		/// </P>
		/// </summary>
		/// <returns>
		/// True is returned if there is work that needs to be done.  False indicates
		/// that there is not any work to do.
		/// </returns>
		protected virtual bool OnDetectWork()
		{
			// The default always proceeds; return false in an override to skip locking and all
			// queue hooks.
			return true;
		}

		/// <summary>
		/// Called to initialize the WorkQueues.
		/// </summary>
		protected virtual void OnInitializeWorkQueues()
		{
			// Initialize one WorkQueue array.
			_workQueues = new WorkQueueBase[1] { new WorkQueueBase() };

			// Initialize one WorkerJob for each WorkQueue.
			_workerJobs = new Collection<WorkerJobBase>();

			// Initialize one WorkerJob and Work Queue that share a unique relationship.
			WorkerJobBase workerJob = OnNewWorkerJob();
			// Added first so that DefaultWorkerJob and DefaultWorkQueue both resolve to this
			// single worker and queue pair.
			WorkerJobs.Add(workerJob);
			OnSetWorkQueue(workerJob, _workQueues[0]);
		}

		/// <summary>
		/// Global handler to translate an exception into an error count.
		/// </summary>
		/// <param name="exception">Exception to examine.</param>
		/// <returns>An int value representing the number of errors contained in the exception.</returns>
		protected virtual int ExceptionToErrorLevel(Exception exception)
		{
			// Errors that occur via a FrameworkException or SystemException indicate that something
			// went greatly awry during the runtime of the job.
			return 1;
		}

		/// <summary>
		/// Called just prior to processing to lock the job against currency conflicts.
		/// </summary>
		protected virtual void OnLockJob()
		{
		}

		/// <summary>
		/// Called to fill the WorkQueues with any work that needs to be done.
		/// </summary>
		/// <exception cref="NotImplementedException">Thrown every time and should be overriden.</exception>
		protected virtual void OnFillWorkQueues()
		{
			// No action - this is to be overridden.
			throw new NotImplementedException(RTResources.FWK_00010);
		}

		/// <summary>
		/// Called to process WorkSets in the WorkQueue.
		/// </summary>
		protected virtual void OnProcessWorkQueues()
		{
			// Only the default worker runs here, so with several workers an override has to run
			// the rest.
			using (Tracing.NewTraceInputs())
			{
				// For each UoW in the WorkQueue.
				DefaultWorkerJob.Run(this);
			}
		}

		/// <summary>
		/// Called to do processing that needs to occur after all WorkSets have been processed.
		/// </summary>
		protected virtual void OnAfterProcessWorkQueues()
		{
		}

		/// <summary>
		/// Called to clean up the WorkQueues.
		/// </summary>
		protected virtual void OnCleanupWorkQueues()
		{
			// For each WorkQueue.
			foreach (WorkQueueBase workQueue in _workQueues)
			{
				// Clear the WorkQueue of any WorkSets left in it.
				workQueue.Clear();
			}
		}

		/// <summary>
		/// Called to unlock the job. This should occur in a finally method.
		/// </summary>
		protected virtual void OnUnlockJob()
		{
		}

		/// <summary>
		/// Called by WorkerJob objects when they need a new WorkerJob object.
		/// </summary>
		/// <returns>Return a newly initialized WorkerJobBase object.</returns>
		/// <exception cref="NotImplementedException">Thrown every time and should be overriden.</exception>
		protected virtual WorkerJobBase OnNewWorkerJob()
		{
			// No action - this is to be overridden.
			throw new NotImplementedException(RTResources.FWK_00011);
		}

		/// <summary>
		/// Called by a WorkerJob to retrieve the next WorkSet.  
		/// <P>
		/// This method will serialize calls so two threads cannot 
		/// step on each other. Call OnGetWorkSetSerialized, which is 
		/// a non-serialized method that can be overriden in descendent 
		/// to change the behavior. The default operation of this method 
		/// is:
		/// 
		/// 1) Check the count of the WorkQueue. If zero, call 
		/// OnFillWorkQueues to refill the WorkQueue.
		/// 
		/// 2) Dequeue the next WorkSet.
		/// 
		/// 3) Return the WorkSet.
		/// </P>
		/// </summary>
		/// <param name="workerJob">WorkerJobBase object that needs a WorkSet.</param>
		/// <returns>Return the next WorkSetBase object for processing. Null is returned if there is no more work.</returns>
		public virtual WorkSetBase GetWorkSet(WorkerJobBase workerJob)
		{
			// GetWorkSet and ReturnWorkSet lock the same monitor, so refills through
			// OnFillWorkQueues and the serialized overrides never run concurrently across workers
			// of this master.
			lock (this)
			{
				return OnGetWorkSetSerialized(workerJob);
			}
		}

		/// <summary>
		/// Does the work of returning the next WorkSet for
		/// processing. This method should only be called from the
		/// semaphor in GetWorkSet.
		/// </summary>
		/// <param name="workerJob">WorkerJobBase object that needs a WorkSet.</param>
		/// <returns>Return a WorkSetBase object ready for processing.</returns>
		protected virtual WorkSetBase OnGetWorkSetSerialized(WorkerJobBase workerJob)
		{
			WorkSetBase workSet = null;

			// Get the WorkQueue the Worker uses from the Hashtable congregated at Initialization.
			WorkQueueBase workQueue = OnGetWorkQueue(workerJob);

			// With no queue mapped to this worker the result is null, the same as an exhausted
			// queue.
			if (workQueue != null)
			{
				// If the WorkQueue is empty, try one more time to refill it...
				if (workQueue.Count == 0)
				{
					// Only one refill is tried per request. If OnFillWorkQueues adds nothing, null
					// is returned, which signals that there is no more work.
					LogInfo(RTResources.MessageRefillingWorkQueues);

					// Refill
					OnFillWorkQueues();
				}

				// If there is still something in the WorkQueue...
				if (workQueue.Count > 0)
				{
					// Dequeue the next WorkSet.
					workSet = workQueue.Dequeue();
				}
			}

			return workSet;
		}

		/// <summary>
		/// Called by a WorkerJob to notify the MasterJob that a
		/// WorkSet has completed processing. 
		/// <P>
		/// The default processing for this method disposes of the WorkSet.
		/// </P>
		/// </summary>
		/// <param name="workerJob">WorkerJobBase object that needs a WorkSet.</param>
		/// <param name="workSet">WorkSetBase object that is returning.</param>
		public virtual void ReturnWorkSet(WorkerJobBase workerJob, WorkSetBase workSet)
		{
			lock (this)
			{
				OnReturnWorkSetSerialized(workerJob, workSet);
			}
		}

		/// <summary>
		/// Does the work of retrieving a WorkSet.  This method should
		///  be called by the semaphor in ReturnWorkSet.
		/// </summary>
		/// <param name="workerJob">WorkerJobBase object to transmit the WorkSet to.</param>
		/// <param name="workSet">WorkSetBase object to return.</param>
		protected virtual void OnReturnWorkSetSerialized(WorkerJobBase workerJob, WorkSetBase workSet)
		{
			// If the WorkSet is IDisposable, dispose of it.
			IDisposable disposableWorkSet = workSet;
			// The work set is disposed on return, so a worker must not touch it after calling
			// ReturnWorkSet.
			if (disposableWorkSet != null)
			{
				disposableWorkSet.Dispose();
			}
		}

		#endregion

		#region convenience properties and methods

		protected static void AbortJob()
		{
			MessageContext mc = new MessageContext();
			mc.AddErrorMessage("FWK_00104");
			AbortJob(mc);
		}

		/// <summary>
		/// Run catches this exception and converts it through ExceptionToErrorLevel, so an abort
		/// ends the run with a non-zero level unless that method is overridden to return 0.
		/// </summary>
		protected static void AbortJob(MessageContext mc)
		{
			// Throw an Exception that will be caught by the outer
			// Exception handlers that perform the all the necessary
			// logging...
			throw new FrameworkException(mc);
		}

		protected void TraceInfo(string msg, params object[] args)
		{
			// The trace prefix is formatted with Name and UniqueId, while the log prefixes below
			// get only Name.
			string prefix = string.Format(CultureInfo.CurrentCulture, RTResources.MasterJobPrefixInfo, Name, UniqueId);

			Tracing.Trace(prefix + msg, args);
		}

		protected virtual void LogInfo(string msg, params object[] args)
		{
			LogInfo(msg, LoggingCategory.NirvanaFramework, args);
		}

		protected virtual void LogInfo(string msg, LoggingCategory category, params object[] args)
		{
			string prefix = string.Format(CultureInfo.CurrentCulture, RTResources.MasterJobPrefixInfo, Name);

			Logging.LogInfo(prefix + msg, category, args);
		}

		protected virtual void LogWarning(string msg, params object[] args)
		{
			LogWarning(msg, LoggingCategory.NirvanaFramework, args);
		}

		protected virtual void LogWarning(string msg, LoggingCategory category, params object[] args)
		{
			string prefix = string.Format(CultureInfo.CurrentCulture, RTResources.MasterJobPrefixWarning, Name);

			Logging.LogWarning(prefix + msg, category, args);
		}

		protected virtual void LogError(string msg, params object[] args)
		{
			LogError(msg, LoggingCategory.NirvanaFramework, args);
		}

		protected virtual void LogError(string msg, LoggingCategory category, params object[] args)
		{
			string prefix = string.Format(CultureInfo.CurrentCulture, RTResources.MasterJobPrefixError, Name);

			Logging.LogError(prefix + msg, category, args);
		}

		protected virtual void LogMessageContext(MessageContext mc, ResourceManager resourceManager)
		{
			LogMessageContext(mc, LoggingCategory.NirvanaFramework, resourceManager);
		}

		protected virtual void LogMessageContext(MessageContext mc, LoggingCategory category, ResourceManager resourceManager)
		{
			foreach (MessageSet.MessageRow message in mc.GetAllMessages())
			{
				object[] args = mc.GetMessageParameters(message);
				string msg = MessageContext.TranslateCode(message.Code, resourceManager, args.Length);

				// Only Information and Warning keep their level; every other event type, including
				// Verbose, is logged as an error.
				if (message.TraceEventType == (int) System.Diagnostics.TraceEventType.Information)
				{
					LogInfo(msg, category, args);
				}
				else if (message.TraceEventType == (int) System.Diagnostics.TraceEventType.Warning)
				{
					LogWarning(msg, category, args);
				}
				else
				{
					LogError(msg, category, args);
				}
			}
		}

		#endregion

		#region protected methods

		protected virtual void Dispose(bool local)
		{
			using (Tracing.NewTraceInputs(local))
			{
				// WorkerJobs is still null if the run stopped before initialization, for example
				// when no work was detected or Run was never called.
				if (WorkerJobs != null)
				{
					foreach (WorkerJobBase workerJob in WorkerJobs)
					{
						IDisposable job = workerJob;
						if (job != null)
						{
							job.Dispose();
						}
					}
				}
			}
		}

		#endregion
	}
}
