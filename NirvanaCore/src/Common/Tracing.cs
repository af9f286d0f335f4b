using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Nirvana.Core.Common.Enums;
using Nirvana.Core.Properties;
using Nirvana.Core.Security;

namespace Nirvana.Core.Common
{
    /// <summary>
    /// A utility that allows you to enter and exit tracing in methods with minimal effort.
    /// Using a Nirvana Trace, all parameters and their values are logged.
    /// All calls to tracing methods and members required to enable/disable tracing are marked as DebuggerNonUserCode.
    /// </summary>
    [DebuggerNonUserCode]
    public class Tracing
    {
        #region Constants
        /// <summary>
        /// Key of the extended property read by AssemblyFilter.Filter; renaming it on one side only
        /// makes every trace entry pass that filter unchecked.
        /// </summary>
        internal const string AssemblyFilter = "Assembly";
        #endregion

        #region Private and Internal Fields
        private static string _traceFileName = "";

        /// <summary>
        /// Key of the extended property read by UserFilter.Filter; the same name must be used on
        /// both sides.
        /// </summary>
        internal const string UserFilter = "User";
        #endregion

        #region Public Properties
        /// <summary>
        /// Input or output trace file's name.
        /// </summary>
        public static string TraceFileName
        {
            get { return _traceFileName; }
            set { _traceFileName = value; }
        }

        /// <summary>
        /// True if Tracing is enabled, false if Tracing is disabled.
        /// </summary>
        [DebuggerNonUserCode, DebuggerHidden]
        public static bool TracingEnabled
        {
            // Overrides the value TraceFlag read from the logging configuration at first use; it
            // takes effect for trace objects created or disposed afterwards.
            set { TraceFlag.Value = value; }
            get { return TraceFlag.Value; }
        }
        #endregion

        #region Begin Trace Methods
        /// <summary>
        /// Create a Trace object while tracing is enabled, or null if tracing is disabled.
        /// </summary>
        /// <param name="method">Method being entered</param>
        /// <param name="args">Method parameters</param>
        /// <seealso cref=" MethodBase"/>
        [DebuggerHidden, DebuggerNonUserCode]
        public static IDisposable NewTraceInputs(MethodBase method, params object[] args)
        {
            // A null result is valid in a using statement, so callers can write using
            // (Tracing.NewTraceInputs(...)) whether tracing is on or off.
            return TracingEnabled ? new TraceInputs(method, args) : null;
        }

        /// <summary>
        /// Create a Trace object while tracing is enabled, or null if tracing is disabled.
        /// </summary>
        /// <remarks>The first caller's stack frame outside the tracing classes is used as the traced method.</remarks>
        /// <param name="args">Method parameters</param>
        [DebuggerHidden, DebuggerNonUserCode]
        public static IDisposable NewTraceInputs(params object[] args)
        {
            // This overload finds the traced method by walking the stack on every call, so it
            // costs more than passing MethodBase.GetCurrentMethod().
            return TracingEnabled ? new TraceInputs(args) : null;
        }

        /// <summary>
        /// Create a Trace object while tracing is enabled, or null if tracing is disabled.
        /// It also creates a timer to track the method run time when monitoring is enabled.
        /// container will log itself and elapsed time when disposed.
        /// </summary>
        /// <param name="method">Method being entered</param>
        /// <param name="args">Method parameters</param>
        /// <seealso cref="NewTraceInputs(object[])"/>
        /// <seealso cref="NewTraceInputs(System.Reflection.MethodBase,object[])"/>
        /// <seealso cref=" MethodBase"/>
        public static IDisposable NewTraceInputsTimer(MethodBase method, params object[] args)
        {
            // With tracing off, no timer is created even when monitoring is on.
            if (!TracingEnabled)
            {
                return null;
            }

            var t = new TraceInputs(method, args);
            if (Monitoring.MonitoringEnabled)
            {
                // The timer is owned by the trace object and disposed only after the exit entry is
                // written.
                t.Timer = new Monitoring.Timer();
            }

            return t;
        }

        /// <summary>
        /// Create a Trace object while tracing is enabled, or null if tracing is disabled.
        /// It also creates a timer to track the method run time when monitoring is enabled.
        /// container will log itself and elapsed time when disposed.
        /// </summary>
        /// <param name="args">Method parameters</param>
        /// <seealso cref="NewTraceInputs(object[])"/>
        /// <seealso cref="NewTraceInputs(System.Reflection.MethodBase,object[])"/>
        public static IDisposable NewTraceInputsTimer(params object[] args)
        {
            if (!TracingEnabled)
            {
                return null;
            }

            var t = new TraceInputs(args);
            if (Monitoring.MonitoringEnabled)
            {
                t.Timer = new Monitoring.Timer();
            }

            return t;
        }
        #endregion

        /// <summary>
        /// Write a trace message when tracing is enabled.
        /// </summary>
        /// <param name="msg">The message format.</param>
        /// <param name="args">The formatting arguments.</param>
        public static void Trace(string msg, params object[] args)
        {
            if (TracingEnabled)
            {
                var le = new LogEntry
                             {
                                 Categories = new[] {LoggingCategory.NirvanaTrace.ToString()},
                                 Priority = Settings.Default.MinimumPriorityTrace,
                                 Severity = TraceEventType.Verbose,
                             };

                // Short-circuits so CurrentUser is read only once a provider is loaded; without a
                // provider or a user the name is empty.
                var userName = AuthenticationManager.LoadedProvider == null ||
                               AuthenticationManager.CurrentUser == null
                                   ? string.Empty
                                   : AuthenticationManager.CurrentUser.Identity.UserCode;
                // An empty name still sets the key, so a UserFilter with a non-empty list blocks
                // these entries unless an empty name is configured.
                le.ExtendedProperties[UserFilter] = userName;
                // msg is a format string, so literal braces must be doubled. For example, user
                // "abc", msg "Saved {0}" and args 5 give "[abc]Saved 5".
                le.Message = new StringBuilder(
                    Format(@"[{0}]{1}", userName, Format(msg, args))).ToString();
                Logger.Write(le);
            }
        }

        #region Object to String

        /// <summary>
        /// Return string of aknown object value.
        /// </summary>
        /// <param name="val">The object whose value should be returned.</param>
        /// <returns>Object's string representation.</returns>
        private static string StringOf(object val)
        {
            // Null becomes an empty string here, unlike ArgToString, which shows "<null>".
            return val == null ? "" : val.ToString();
        }

        /// <summary>
        /// Convert method's invocation arguments to a string representation.
        /// </summary>
        /// <param name="mb">Method being traced.</param>
        /// <param name="args">Invocation arguments as an object array.</param>
        /// <returns>String representation of the invocation.</returns>
        private static StringBuilder ArgsToString(MethodBase mb, params object[] args)
        {
            var result = new StringBuilder();
            var parameters = mb.GetParameters();
            var pi = 0;
            foreach (var parameterInfo in parameters)
            {
                // Parameters and arguments are paired by position. For (a, b) called with args
                // {1}, the text is a="1", b="?". Arguments beyond the parameter count are dropped.
                result.AppendFormat(@"{0}=""{1}""{2}", parameterInfo.Name, (pi < args.Length ? ArgToString(args[pi]) : "?"),
                                    pi < parameters.Length - 1 ? ", " : "");
                pi++;
            }

            return result;
        }

        /// <summary>
        /// Convert method's invocation argument to a string representation.
        /// </summary>
        /// <param name="arg">Invocation argument as an object.</param>
        /// <returns>String representation of the invocation.</returns>
        private static string ArgToString(object arg)
        {
            string result;
            var array = arg as Array;
            // "as" yields null for a null arg, so the null check must come before the array
            // branch.
            if (arg == null)
            {
                result = "<null>";
            }
            else if (array != null)
            {
                var i = 0;
                // At most 10 elements are shown. For 12 elements the text is "[e0,...,e9,...]";
                // for 3 it is "[a,b,c]"; an empty array gives "[]". Multi-dimensional arrays are
                // flattened by foreach, and nested arrays print their ToString.
                var n = array.Length > 10 ? 10 : array.Length;
                var sr = new StringBuilder();
                foreach (var item in array)
                {
                    sr.AppendFormat("{0}{1}", item, i++ < n - 1 ? "," : "");
                    if (i == 10)
                    {
                        break;
                    }
                }

                if (array.Length > 10)
                {
                    sr.Append(@",...");
                }

                result = @"[" + sr + @"]";
            }
            else
            {
                result = StringOf(arg);
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Convert milliseconds into seconds.
        /// </summary>
        /// <param name="milliseconds">Value to convert from.</param>
        /// <returns>Value converted.</returns>
        private static decimal GetSecondsElapsed(long milliseconds)
        {
            // 1234 ms gives 1.234. Milliseconds divided by 1000 never have more than 3 decimals.
            var result = Convert.ToDecimal(milliseconds)/1000;
            return Math.Round(result, 6);
        }

        /// <summary>
        /// Format a string with the particular defined for Trace.
        /// </summary>
        /// <param name="formatSpec">The format specification.</param>
        /// <param name="args">The formatting arguments.</param>
        /// <returns>A formatted <see cref="string"/></returns>
        private static string Format(string formatSpec, params object[] args)
        {
            // A fixed culture keeps numbers in trace text the same on every machine, e.g. 1.234
            // rather than 1,234.
            return string.Format(new CultureInfo("en-US"), formatSpec, args);
        }

        #region Get Mehod Name Members
        /// <summary>
        /// Get the method's name from the MethodInfo container.
        /// </summary>
        /// <param name="mi">MethodInfo container object to get the method name from.</param>
        /// <returns>Method's name.</returns>
        private static string MethodNameOf(MemberInfo mi)
        {
            return mi == null ? string.Empty : mi.Name;
        }

        /// <summary>
        /// Return a type and method names as a string
        /// </summary>
        /// <param name="mi">The member whose specification to be returned.</param>
        /// <returns>The method name and the type where it is defined in a string.</returns>
        private static string AssemblyClassMethodNameOf(MemberInfo mi)
        {
            // The result looks like "Namespace.Type.Method". A null member, as returned when no
            // caller frame is found, gives ".".
            return Format("{0}.{1}",
                          mi == null ? string.Empty : mi.DeclaringType.FullName,
                          MethodNameOf(mi));
        }
        #endregion

        #region Nested type: TraceFlag
        /// <summary>
        /// Nirvana tracing flag class, initialized from the Enterprise Library log writer.
        /// </summary>
        private static class TraceFlag
        {
            #region Private and Internal Fields
            /// <summary>
            /// Read by every TracingEnabled check; it is set once by the static constructor and
            /// afterwards only through the setter.
            /// </summary>
            private static bool _flag;
            #endregion

            #region Constructors
            /// <summary>
            /// Static constructor does initialize the flag asking enterprise library whether tracing is enabled.
            /// When initializing fails, the flag is set to false.
            /// </summary>
            static TraceFlag()
            {
                // Runs on first access to TraceFlag. Catching everything turns a logging
                // configuration failure into "tracing off" instead of a
                // TypeInitializationException on every later access.
                try
                {
                    _flag = Logger.Writer.IsTracingEnabled();
                }
                catch
                {
                    _flag = false; 
                }
            }
            #endregion

            #region Properties
            /// <summary>
            /// Set tracing as true or false
            /// </summary>
            public static bool Value
            {
                set { _flag = value; }
                get { return _flag; }
            }
            #endregion
        }
        #endregion

        #region Nested type: TraceInputs
        /// <summary>
        /// Trace container that logs method entry and exit.
        /// </summary>
        internal class TraceInputs : IDisposable
        {
            #region Private and Internal Fields
            /// <summary>
            /// One entry serves both the entry and the exit record. Its Assembly and User
            /// properties keep the values captured at construction, even if the current user
            /// changes before exit.
            /// </summary>
            private readonly LogEntry _le;
            private readonly MethodBase _mb;
            /// <summary>
            /// Assigned by the timer factory methods after construction; left null otherwise.
            /// </summary>
            internal IDisposable Timer;
            /// <summary>
            /// Makes Dispose idempotent so a second call writes no second exit record.
            /// </summary>
            private bool _tracerDisposed;
            #endregion
            #region Private and Internal Stopwatch Fields
            private readonly Stopwatch _stopwatch;
            #endregion
            #region Typical Constructor Methods
            /// <summary>
            /// Instantiate TraceInputs container calling TraceInputs(MethodBase, params Object[]).
            /// </summary>
            /// <param name="args">Parameters invocation arguments.</param>
            [DebuggerHidden, DebuggerNonUserCode]
            public TraceInputs(params object[] args)
                : this(ExecutingMethod, args)
            {
            }

            /// <summary>
            /// Instantiate TraceInputs container, define method declaration to show in logging input container,
            /// define invocation parameters and initiate stopwatch.
            /// </summary>
            /// <param name="method">Method being traced.</param>
            /// <param name="args">Parameters invocation arguments.</param>
            [DebuggerHidden, DebuggerNonUserCode]
            public TraceInputs(MethodBase method, params object[] args)
            {
                // With tracing off, all fields stay null and nothing is logged.
                if (!TracingEnabled) return;

                _mb = method;
                _le = new LogEntry
                          {
                              Categories = new[] {LoggingCategory.NirvanaTrace.ToString()},
                              Priority = Settings.Default.MinimumPriorityTrace,
                              Severity = TraceEventType.Verbose,
                          };
                // The assembly tag that AssemblyFilter compares against its configured names.
                _le.ExtendedProperties[AssemblyFilter] = Utils.AssemblyNameOf(_mb);

                var userName = AuthenticationManager.LoadedProvider == null ||
                               AuthenticationManager.CurrentUser == null
                                   ? string.Empty
                                   : AuthenticationManager.CurrentUser.Identity.UserCode;
                _le.ExtendedProperties[UserFilter] = userName;
                // The result looks like "[abc]->Ns.Type.Method(a="1", b="?")".
                _le.Message =
                    new StringBuilder(Format(@"[{0}]->{1}({2})",
                                             userName,
                                             AssemblyClassMethodNameOf(_mb),
                                             ArgsToString(_mb, args))).ToString();

                // Started before the entry record is written, so the reported time includes
                // writing that record.
                _stopwatch = Stopwatch.StartNew();
                Stopwatch.GetTimestamp();
                Logger.Write(_le);
            }

            /// <summary>
            /// The first method on the call stack outside the tracing classes.
            /// </summary>
            private static MethodBase ExecutingMethod
            {
                get
                {
                    MethodBase result = null;

                    // false skips file and line lookup, which is not needed to find the method.
                    var sf = new StackTrace(false);

                    for (var i = 0; i < sf.FrameCount; i++)
                    {
                        var frame = sf.GetFrame(i);
                        var parentMethod = frame.GetMethod();
                        var parentType = parentMethod.DeclaringType;
                        // Frames are skipped by namespace and type name as literal strings, so
                        // renaming Tracing or TraceInputs, or moving them to another namespace,
                        // makes the trace report the tracing code itself.
                        if (!(parentType.Namespace == "Nirvana.Core.Common" &&
                              (parentType.Name == "TraceInputs" || parentType.Name == "Tracing")))
                        {
                            result = parentMethod;
                            break;
                        }
                    }

                    // Null when every frame belongs to the tracing classes.
                    return result;
                }
            }
            #endregion

            #region Dispose Pattern Members
            /// <summary>
            /// Dispose method that is being called owhing to IDisposable Interface principle requirement.
            /// </summary>
            [DebuggerHidden, DebuggerNonUserCode]
            public void Dispose()
            {
                Dispose(true);
                // Cleanup is complete, so the finalizer is not needed.
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Finalizer.
            /// </summary>
            [DebuggerNonUserCode, DebuggerHidden]
            ~TraceInputs()
            {
                // Passes false, which returns at once. A trace object that is never disposed
                // therefore writes no exit record and leaves its Timer undisposed.
                Dispose(false);
            }

            /// <summary>
            /// Records the method exit and elapsed time in the trace and disposes the timer.
            /// </summary>
            [DebuggerHidden, DebuggerNonUserCode]
            protected virtual void Dispose(bool disposing)
            {
                // Only an explicit Dispose logs, and only the first call does.
                if (!disposing || _tracerDisposed) return;

                _tracerDisposed = true;
                // If tracing was switched off after entry, no exit record is written, but the
                // timer is still disposed below.
                if (TracingEnabled)
                {
                    // 1500 ms gives 1.5.
                    var timElapsed = GetSecondsElapsed(_stopwatch.ElapsedMilliseconds);

                    // Re-read at exit, so the message can name a different user than the entry's
                    // User property.
                    var userName = AuthenticationManager.LoadedProvider == null ||
                                   AuthenticationManager.CurrentUser == null
                                       ? string.Empty
                                       : AuthenticationManager.CurrentUser.Identity.UserCode;
                    // "ReturnValue" is literal text, not the method's result. The message looks
                    // like "[abc]<-Ns.Type.Method=ReturnValue (1.5 Sec.)".
                    _le.Message =
                        new StringBuilder(
                            Format(@"[{0}]<-{1}={2} ({3} Sec.)",
                                   userName,
                                   AssemblyClassMethodNameOf(_mb),
                                   "ReturnValue",
                                   timElapsed)).ToString();
                    Logger.Write(_le);
                }

                if (Timer != null)
                {
                    Timer.Dispose();
                }
            }
            #endregion
        }
        #endregion
    }
}
