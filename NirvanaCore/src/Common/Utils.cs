using System;
using System.Web;
using System.Web.Configuration;
using System.Reflection;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Resources;

using Nirvana.Core.Common;
using Common = Nirvana.Core.Common;
using Nirvana.Core.Common.Enums;
using Nirvana.Core.Properties;
using Nirvana.Core.Resources;
using Nirvana.Core.Globalization;
using Nirvana.Core.Navigation;

namespace Nirvana.Core.Common
{
	/// <summary>
	/// Utilities to use across the multiple projects. 
	/// Some util is single-project use only and will eventually move to a project-specific 
	/// utility class.
	/// </summary>
	public static class Utils
	{
		/// <summary>
		/// Returns the root directory where the application is running.
		/// If running under ASP.NET, returns the root directory where html files reside.
		/// </summary>
		public static string ApplicationRootDirectory
		{
			get
			{
				// HttpContext.Current is set only on a thread handling a request. Background
				// threads in a web application fall back to the domain base directory.
				if (HttpContext.Current != null)
				{
					return HttpContext.Current.Server.MapPath("~");
				}
				else
				{
					return AppDomain.CurrentDomain.BaseDirectory;
				}
			}
		}

		/// <summary>
		/// Gets product, version, description, and copyright info from the assembly attributes.
		/// </summary>
		public static string ApplicationInfo
		{
			get
			{
				string sRet = "";
				try
				{
					//
					// Get the assembly info
					//
					Assembly oAssembly = Assembly.GetEntryAssembly();
					AssemblyName oVersionInfo = oAssembly.GetName();
					object[] aAttributes;

					//Product
					aAttributes = oAssembly.GetCustomAttributes
						(typeof(AssemblyProductAttribute), false);
					if (aAttributes.Length > 0)
					{
						AssemblyProductAttribute oProductAttribute =
							(AssemblyProductAttribute)aAttributes[0];
						sRet += oProductAttribute.Product + " ";
					}

					//Version
					sRet +=	oVersionInfo.Version.Major.ToString() + "." +
						oVersionInfo.Version.Minor.ToString() + "." +
						oVersionInfo.Version.Build.ToString() + "." +
						oVersionInfo.Version.Revision.ToString() + "\n";

					//Description
					aAttributes = oAssembly.GetCustomAttributes
						(typeof(AssemblyDescriptionAttribute), false);
					if (aAttributes.Length > 0)
					{
						AssemblyDescriptionAttribute oDescriptionAttribute =
							(AssemblyDescriptionAttribute)aAttributes[0];
						sRet += oDescriptionAttribute.Description + "\n";
					}

					//Copyright
					aAttributes = oAssembly.GetCustomAttributes
						(typeof(AssemblyCopyrightAttribute), false);
					if (aAttributes.Length > 0)
					{
						AssemblyCopyrightAttribute oCopyrightAttribute =
							(AssemblyCopyrightAttribute)aAttributes[0];
						sRet += oCopyrightAttribute.Copyright;
					}
				}
				catch (Exception ex)
				{
					Logging.LogSystemException(ex);
					sRet += "...";
				}
				return (sRet);
			}
		}

		/// <summary>
		/// Converts a stream to an array of bytes.
		/// </summary>
		/// <param name="stream">Stream.</param>
		/// <returns>Array of bytes.</returns>
		public static byte[] Stream2Bytes(Stream stream)
		{
			List<byte> charBytes = new List<byte> ();
			BinaryReader reader = new BinaryReader(stream);

			try
			{
				// Reads from the stream's current position until EndOfStreamException. An empty
				// stream gives an empty array, and other exceptions propagate. The reader is not
				// disposed, so the stream stays open.
				while (true)
					charBytes.Add(reader.ReadByte());
			}
			catch (EndOfStreamException eose)
			{
				eose.ToString();
				byte[] byteReadArray = new byte[charBytes.Count];
				charBytes.CopyTo(byteReadArray);
				return byteReadArray;
			}
		}

		/// <summary>
		/// Writes an array of bytes to a file.
		/// </summary>
		/// <param name="byteArray">Data.</param>
		/// <param name="fileName">File path.</param>
		public static void Bytes2File(byte[] byteArray, string fileName)
		{
			using (Tracing.NewTraceInputs(byteArray, fileName))
			{
				FileStream fileStream = null;
				try
				{
					// FileMode.Create truncates an existing file. The finally block closes the
					// file even when the write fails.
					fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
					fileStream.Write(byteArray, 0, byteArray.Length);
				}
				finally
				{
					if (fileStream != null)
					{
						fileStream.Close();
					}
				}
			}
		}

		/// <summary>
		/// Writes a strings to file.
		/// </summary>
		/// <param name="data">Data to write.</param>
		/// <param name="path">File path.</param>
		public static void String2File(string data, string path)
		{
			using (Tracing.NewTraceInputs(data, path))
			{
				FileStream fs = File.Open(path, FileMode.Create, FileAccess.Write);
				// On .NET Framework, Encoding.Default is the system ANSI code page. Closing the
				// writer flushes it.
				StreamWriter sw = new StreamWriter(fs, Encoding.Default);
				sw.Write(data);
				sw.Close();
				fs.Close();
			}
		}

		//--------------------

		/// <summary>
		/// Reflection invocation helper. Calls a method on a given object unconditionally.
		/// </summary>
		/// <param name="method">Method name.</param>
		/// <param name="target">Target object.</param>
		/// <param name="type">Type of target object.</param>
		/// <param name="args">Parameters passed to method.</param>
		/// <param name="invoked">True if the method was invoked.</param>
		/// <returns>The value returned by the method.</returns>
		internal static object Invoke(string method, object target, Type type, object[] args, out bool invoked)
		{
			using (Tracing.NewTraceInputs(method, target, type, args))
			{
				invoked = false;
				object ret = null;

				BindingFlags mask = BindingFlags.Instance | BindingFlags.Public |
					BindingFlags.NonPublic;

				// When type is null it comes from target, so a null target and null type throw
				// here. ASP.NET page classes in the ASP namespace derive from the code-behind
				// class. Stepping up one level lets GetMethod find that class's private methods,
				// which it does not search on a derived type.
				type = type ?? target.GetType();
				if (type.FullName.StartsWith("ASP.", StringComparison.OrdinalIgnoreCase))
				{
					type = type.BaseType;
				}

				// Only instance methods are searched, public or not. An overloaded name makes
				// GetMethod throw AmbiguousMatchException.
				MethodInfo mi = type.GetMethod(method, mask);
				if (mi == null)
				{
					// With the setting off, a missing method returns null and invoked stays false,
					// so callers can tell it from a method that returned null.
					if (Settings.Default.ThrowOnCallbackNotFound)
					{
						throw new FrameworkException(
							GlobalizationManager.Format(RTResources.ErrorCallbackNotFound,
							method, type.FullName));
					}
				}
				else
				{
					ParameterInfo[] pi = mi.GetParameters();
					if (pi.Length > 0)
					{
						// Arguments are fitted to the parameter count. Extras are dropped and
						// missing positions stay null. For example, three parameters and one
						// argument give [a0, null, null]. Reflection passes a null for a
						// value-type parameter as that type's default.
						object[] p = new object[pi.Length];
						for (int i = 0; args != null && i < pi.Length && i < args.Length; ++i)
						{
							p[i] = args[i];
						}
						ret = mi.Invoke(target, p);
					}
					else
					{
						// For a parameterless method, any args passed are ignored.
						ret = mi.Invoke(target, null);
					}
					invoked = true;
				}
				return (ret);
			}
		}

		/// <summary>
		/// Reflection invocation helper. Calls a method on a given object unconditionally.
		/// </summary>
		/// <param name="method">Method name.</param>
		/// <param name="target">Target object.</param>
		/// <param name="type">Type of target object.</param>
		/// <param name="args">Parameters passed to method.</param>
		/// <returns>The value returned by the method.</returns>
		internal static object Invoke(string method, object target, Type type, object[] args)
		{
			bool invoked;

			return Invoke(method, target, type, args, out invoked);
		}

		/// <summary>
		/// Reflection invocation helper.  Call a method on a given object unconditionally.
		/// </summary>
		/// <param name="method">Method name.</param>
		/// <param name="target">Target object.</param>
		/// <param name="args">Parameters passed to method.</param>
		/// <returns>The value returned by the method.</returns>
		internal static object Invoke(string method, object target, object[] args)
		{
			return Invoke(method, target, target.GetType(), args);
		}

		/// <summary>
		/// Reflection invocation helper.  Call a method on a given object unconditionally.
		/// </summary>
		/// <param name="method">Method name.</param>
		/// <param name="target">Target object.</param>
		/// <returns>The value returned by the method.</returns>
		internal static object Invoke(string method, object target)
		{
			return Invoke(method, target, (object[])null);
		}

		//--------------------

		/// <summary>
		/// Safe cast from object to boolean.
		/// </summary>
		/// <param name="value">Object.</param>
		/// <param name="defaultValue">Default if object is null.</param>
		public static bool SafeToBool(object value, bool defaultValue)
		{
			// Unboxes directly, so any non-bool value, such as the string "true", throws
			// InvalidCastException. Only null falls back to the default.
			if (value != null)
				return (bool)value;

			return (defaultValue);
		}

		/// <summary>
		/// Returns the assembly where the method was defined.
		/// </summary>
		public static string AssemblyNameOf(MemberInfo mi)
		{
			if (mi != null)
			{
				return mi.DeclaringType.Assembly.GetName().Name;
			}
			return ("");
		}

		/// <summary>
		/// Returns the class where the method was defined.
		/// </summary>
		public static string ClassNameOf(MemberInfo mi)
		{
			if (mi != null)
			{
				return mi.DeclaringType.Name;
			}
			return ("");
		}

		/// <summary>
		/// Returns the name of the method.
		/// </summary>
		public static string MethodNameOf(MemberInfo mi)
		{
			if (mi != null)
			{
				return mi.Name;
			}
			return ("");
		}

		/// <summary>
		/// Returns the fully qualified name of the method.
		/// </summary>
		public static string AssemblyClassMethodNameOf(MemberInfo mi)
		{
			// A null member yields "." because both parts are empty.
			return (GlobalizationManager.Format("{0}.{1}",
				(mi == null ? "" : mi.DeclaringType.FullName), MethodNameOf(mi)));
		}
		//--------------------

		/// <summary>
		/// Builds a hash table of all the given args.
		/// Arguments that have an element like :/ will be 
		/// treated as a switch parameter in the hashtable.  
		/// Unnamed parameters will be stored using the zero-based position in the
		/// collection as the switch.
		/// </summary>
		public static Hashtable GetParameters(string[] args)
		{
			using (Tracing.NewTraceInputs(args))
			{
				int unnamed = 0;
				Hashtable parms = new Hashtable();

				foreach (string item in args)
				{
					string test = item.Trim();

					if (IsSwitch(test))
					{
						// Only the first colon splits, so "/out:c:\temp" gives "/out" and
						// "c:\temp". "-Verbose" becomes "/verbose" with an empty value. A repeated
						// switch such as "/a" then "-A" makes Hashtable.Add throw
						// ArgumentException.
						string[] pair = test.Split(new char[] { ':' }, 2);
						string sw = NormalizeSwitch(pair[0]);
						string val = "";

						if (pair.Length > 1)
							val = pair[1];

						parms.Add(sw, val);
					}
					else
					{
						// Positional values are keyed "0", "1" and so on, counting only unnamed
						// items. Switch keys always start with "/", so the two kinds never
						// collide.
						parms.Add(GlobalizationManager.StringOf(unnamed), test);
						unnamed++;
					}
				}
				TraceParameters(parms);
				return (parms);
			}
		}

		/// <summary>
		/// Check if the argument is a switch.
		/// </summary>
		private static bool IsSwitch(string arg)
		{
			return arg.StartsWith("-", StringComparison.OrdinalIgnoreCase) ||
				arg.StartsWith("/", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Normalizes the switches.
		/// </summary>
		private static string NormalizeSwitch(string arg)
		{
			return arg.Replace("-", "/").ToLowerInvariant();
		}

		/// <summary>
		/// Traces the values passed to the command-line SYNC tool.
		/// </summary>
		/// <param name="parameters">The hash table containing all the parameter names and values passed into the Main method.</param>
		public static void TraceParameters(Hashtable parameters)
		{
			using (Tracing.NewTraceInputs(parameters))
			{
				if (parameters != null)
				{
					foreach (object key in parameters.Keys)
					{
						string parm = key.ToString();
						// The lookup uses the key's string form, so it matches only when keys are
						// strings, as GetParameters produces.
						string val = parameters[parm].ToString();

						Tracing.Trace("Parameter[{0}]=[{1}]", parm, val);
					}
				}
			}
		}

		/// <summary>
		/// Returns the number of instances of this process on the node.
		/// </summary>
		public static int ProcessInstanceCount()
		{
			// Figure out if I should run or just quit.
			System.Diagnostics.Process me = System.Diagnostics.Process.GetCurrentProcess();
			// Any process with the same name is counted, including this one, so the result is at
			// least 1.
			return ProcessInstanceCount(me.ProcessName);
		}

		/// <summary>
		/// Returns the number of instances of this process on the node.
		/// </summary>
		public static int ProcessInstanceCount(string processName)
		{
			// Figure out if I should run or just quit.
			System.Diagnostics.Process[] processRunningNow =
				System.Diagnostics.Process.GetProcessesByName(processName);
			return processRunningNow.Length;
		}

		/// <summary>
		/// Determines if this process is the first among other instances of the
		/// same process on the node.
		/// </summary>
		public static bool IsFirstProcessInstance()
		{
			// Figure out if I should run or just quit.
			System.Diagnostics.Process me = System.Diagnostics.Process.GetCurrentProcess();
			System.Diagnostics.Process[] processRunningNow =
				System.Diagnostics.Process.GetProcessesByName(me.ProcessName);
			foreach (System.Diagnostics.Process p in processRunningNow)
			{
				// Only a strictly earlier start time counts, so two instances with equal start
				// times both report themselves first.
				if (p.StartTime < me.StartTime)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Helper to create event sources from the LoggingCategory enum.
		/// </summary>
		public static void RegisterEventSources()
		{
			foreach (string en in Enum.GetNames(typeof(Enums.LoggingCategory)))
			{
				// SourceExists searches every log, so a name already registered under another log
				// is left there.
				if (!EventLog.SourceExists(en))
				{
					EventLog.CreateEventSource(en, "Application");
				}
			}
		}

		/// <summary>
		/// Helper to remove event sources from the LoggingCategory enum.
		/// </summary>
		public static void DeleteEventSources()
		{
			foreach (string en in Enum.GetNames(typeof(Enums.LoggingCategory)))
			{
				if (EventLog.SourceExists(en))
				{
					EventLog.DeleteEventSource(en);
				}
			}
		}
		
		/// <summary>
		/// Determines by evaluation of the application configuration file
		/// whether this installation is using local services or making web-service
		/// calls.  Two values: True = web-services, False=local.
		/// </summary>
		private static bool _useWebServices;
		private static bool _useWebServicesHasValue = false;
		public static bool UseWebServices
		{
			get
			{
				// The setting is read once and cached. The setter replaces the configured value
				// for the rest of the process.
				if (!_useWebServicesHasValue)
				{
					_useWebServices = Settings.Default.UseWebServices;
					_useWebServicesHasValue = true;
				}
				return _useWebServices;
			}
			set
			{
				_useWebServices = value;
				_useWebServicesHasValue = true;
			}
		}
	}
}
