using System;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Security.Principal;
using System.Collections;

using Nirvana.Core.Common;
using Nirvana.Core.Resources;
using Nirvana.Core.Common.Enums;
using Nirvana.Core.Security;
using Nirvana.Core.Batch.Map;
using Nirvana.Core.State;

namespace Nirvana.Core.Batch
{
	public static class BatchManager
	{
		#region data

		#region _sync

		private static readonly object _sync = new object();

		#endregion

		private const string JobMapKey = "__KF_JobMapKey__";

		#endregion

		private static Map.Map JobMap
		{
			get
			{
				// A cache miss reloads from disk, and null here means the map file does not exist.
				Map.Map map = StateManager.Application.GetDependent(JobMapKey) as Map.Map;
				
				if (map == null)
				{
					map = LoadMap();
				}

				return map;
			}
		}

		#region Run

		public static int Run(string[] args)
		{
			using (Tracing.NewTraceInputs(args))
			{
				// Execution returns with an integer value to aid reporting or automated monitoring.
				// A value of zero indicates the job ran successfully. A non-zero value indicates an error occurred during job execution.
				int returnValue = 0;

				try
				{
					// Authenticate the machine-user
					AuthenticationManager.Authenticate();

					Hashtable parameters = Utils.GetParameters(args);

					// This overload catches its own exceptions, so the catch below only sees
					// failures from authentication or argument parsing.
					returnValue = Run(parameters);
				}
				catch(Exception ex)
				{
					Logging.LogSystemException(ex);
					returnValue = 1;
				}

				return returnValue;
			}
		}

		public static int Run(Hashtable parameters)
		{
			using (Tracing.NewTraceInputs(parameters))
			{
				// Execution returns with an integer value to aid reporting or automated monitoring.
				// A value of zero indicates the job ran successfully. A non-zero value indicates an error occurred during job execution.
				int returnValue = 0;

				bool pauseAtEnd = false;
				try
				{
					if (parameters == null)
					{
						parameters = new Hashtable();
					}

					Console.WriteLine(Utils.ApplicationInfo);
					Console.WriteLine();

					// If the "/pause" option is passed on the command-line, the console will not close
					// unless the user explicitly acknowledges (ENTER) the final console output.
					object objectForPause = parameters["/pause"];
					// Only the presence of the key matters; its value is ignored.
					if (objectForPause != null)
					{
						pauseAtEnd = true;
					}

					object jobValue = parameters["/job"];

					// A valid job name must exist
					if (jobValue != null)
					{
						string jobName = jobValue.ToString();

						// A blank or whitespace-only job name is rejected the same way as a
						// missing one.
						if (jobName.Trim().Length > 0)
						{
							returnValue = Run(jobName, parameters);
						}
						else
						{
							throw new FrameworkException("FWK_00101");
						}
					}
					else
					{
						throw new FrameworkException("FWK_00101");
					}
				}
				catch (FrameworkException tie)
				{
					Logging.LogFrameworkException(tie);

					returnValue = 1;
				}
				catch (Exception e)
				{
					Logging.LogSystemException(e);

					returnValue = 1;
				}

				if (returnValue == 0)
				{
					Console.WriteLine(RTResources.MessageTerminatingJobSuccess, returnValue);
					Logging.LogFrameworkInfo(RTResources.MessageTerminatingJobSuccess, returnValue);
				}
				else
				{
					Console.WriteLine(RTResources.MessageTerminatingJobErrors, returnValue);
					Logging.LogFrameworkInfo(RTResources.MessageTerminatingJobErrors, returnValue);
				}

				if (pauseAtEnd)
				{
					Logging.LogFrameworkInfo(RTResources.MessagePressEnterToContinue);
					Console.WriteLine(RTResources.MessagePressEnterToContinue);
					Console.ReadLine();
				}

				return returnValue;
			}
		}

		public static int Run(string jobName)
		{
			return Run(jobName, new Hashtable());
		}

		public static int Run(string jobName, Hashtable parameters)
		{
			Logging.LogFrameworkInfo(RTResources.MessageLookingUpJob, jobName);

			Map.Map map = JobMap;

			if (map != null)
			{
				foreach (Job job in map.Jobs)
				{
					// Names match ordinally, ignoring case, and with duplicate names the first
					// entry wins.
					if (job.name.Equals(jobName, StringComparison.OrdinalIgnoreCase))
					{
						return Run(job, parameters);
					}
				}

				throw new FrameworkException("FWK_00100");
			}
			else
			{
				throw new FrameworkException("FWK_00103");
			}
		}

		private static int Run(Job job, Hashtable parameters)
		{
			Logging.LogFrameworkInfo(RTResources.MessageInstantiatingJob, job.name, job.type);

			MasterJobBase masterJob;

			// Instantiate the job.
			Type type = Type.GetType(job.type, true);
			// Type.GetType throws for an unknown type, but a type that is not a MasterJobBase only
			// gives null here, and Run then returns 1 with no exception.
			masterJob = Activator.CreateInstance(type) as MasterJobBase;

			if (masterJob != null)
			{
				masterJob.Name = job.name;

				// Disposing the job disposes its worker jobs, even when Run throws.
				using (masterJob)
				{
					return masterJob.Run(parameters);
				}
			}
			else
			{
				return 1;
			}
		}

		#endregion

		#region LoadMap

		private static Map.Map LoadMap()
		{
			using (Tracing.NewTraceInputs())
			{
				lock (_sync)
				{
					// Assemble the full path to the map file.
					string path = Path.Combine(Utils.ApplicationRootDirectory, Nirvana.Core.Properties.Settings.Default.JobMap);

					// Deserialize the Job map from the xml file.
					if (File.Exists(path))
					{
						XmlSerializer serializer = new XmlSerializer(typeof(Map.Map));
						Map.Map value;

						using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
						{
							XmlTextReader reader = new XmlTextReader(fileStream);
							// With no resolver, external entities and DTD references in the map
							// file are not resolved.
							reader.XmlResolver = null;
							value = serializer.Deserialize(reader) as Map.Map;
						}

						// Cached with the map file path as its dependency. Only a deserialized map
						// is stored, so a read failure leaves the cache empty and the next access
						// tries again.
						StateManager.Application.AddDependent(JobMapKey, value, new string[] { path });

						return value;
					}
					else
					{
						return null;
					}
				}
			}
		}

		#endregion
	}
}
