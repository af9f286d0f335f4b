/*
 * Writes timing and custom values to Windows performance counters, but only while a process-wide
 * monitoring flag is on. Callers either set or increment a custom counter directly, or wrap work
 * in a disposable timer from NewTimer; disposing the timer records its elapsed milliseconds and
 * bumps a completion count in the timer category. Both paths go through private helpers that check
 * the flag again, check that the category exists, prefix the instance name with the configured
 * application name, and open a short-lived writable counter. RegisterCounters must create the two
 * categories before any value can be stored; until then each write only logs a warning.
 */
using System;
using System.Diagnostics;
using Nirvana.Core.Properties;
using System.Reflection;

namespace Nirvana.Core.Common
{
    /// <summary>
    ///     Provides common functionality for Nirvana monitoring and performance counters
    /// </summary>
    public static class Monitoring
    {
        #region Constants

        private const string _customCategory = "Nirvana 3.x Custom Counters";
        private const string _customCategoryHelp = "Nirvana 3.x custom performance counters";
        private const string _timerCategory = "Nirvana 3.x Timers";
        private const string _timerCategoryHelp = "Nirvana 3.x timer performance counters";

        #endregion

        #region Instance members

        /// <summary>
        /// Shared by all threads; only the raw-value write in SetCounter takes it, while the
        /// increment path does not.
        /// </summary>
        private static readonly object _counterLock = new object();

        #endregion

        #region Class members

        /// <summary>
        ///     Gets or sets whether monitoring is enabled
        /// </summary>
        public static bool MonitoringEnabled
        {
            // Backed by a static flag, so changing it affects every caller in the process,
            // including timers already running, because their disposal checks the flag again
            // before writing.
            get { return (MonitorFlag.Value); }
            set { MonitorFlag.Value = value; }
        }

        /// <summary>
        ///     Creates a new monitor timer for the specified instance
        /// </summary>
        public static IDisposable NewTimer(string instance)
        {
            if (MonitoringEnabled)
            {
                return (new Timer(instance));
            }

            // A using statement over a null resource still runs its body and skips disposal, so
            // callers can wrap code in NewTimer whether monitoring is on or off.
            return (null);
        }

        /// <summary>
        ///     Creates a new monitor timer
        /// </summary>
        public static IDisposable NewTimer()
        {
            if (MonitoringEnabled)
            {
                // This timer names its instance after the first calling method found outside the
                // monitoring and tracing types.
                return (new Timer());
            }

            return (null);
        }

        /// <summary>
        ///     Sets a custom counter
        /// </summary>
        public static void SetCounter(string instance, long value)
        {
            if (MonitoringEnabled)
            {
                // All custom values share the single counter named Custom; only the instance
                // string tells them apart.
                SetCounter(_customCategory, "Custom", instance, value);
            }
        }

        /// <summary>
        ///     Increments a custom counter
        /// </summary>
        public static void IncrementCounterBy(string instance, long value)
        {
            if (MonitoringEnabled)
            {
                IncrementCounterBy(_customCategory, "Custom", instance, value);
            }
        }

        /// <summary>
        ///     Sets a counter raw value
        /// </summary>
        private static void SetCounter(string category, string name, string instance, long value)
        {

           
            if (MonitoringEnabled)
            {
                if (CountersRegistered(category))
                {
                        // Instance keys take the form application setting, colon, caller's
                        // instance, so the same instance name from different applications lands on
                        // different counter instances.
                        string prefixedInstance = Settings.Default.Application + ":" + instance;
                        // Names longer than 127 characters are cut to 125 and given "..", giving
                        // exactly 127; a 140-character name keeps its first 125 characters.
                        if (prefixedInstance.Length > 127)
                        {
                            prefixedInstance = prefixedInstance.Substring(0, 125) + "..";
                        }

                        // A new writable counter is opened for each call and disposed right after
                        // the write, so no counter handle is kept between calls.
                        using (var counter =  new PerformanceCounter
                        {
                            CategoryName = category,
                            CounterName = name,
                            InstanceName = prefixedInstance,
                            ReadOnly = false
                        })

                        lock (_counterLock)
                        {
                            // RawValue replaces the stored value rather than adding to it, so each
                            // timer's duration overwrites the previous reading for the same
                            // instance.
                            counter.RawValue = value;
                        }
                            
                    }
                else
                {
                    // A missing category is reported as a warning on every call instead of
                    // throwing, so monitored code keeps running.
                    Logging.LogFrameworkWarning(
                        "Monitoring enabled, but " + category + " counters not registered. Please run Nirvana install util");
                }
            }
        }

        /// <summary>
        ///     Increments a counter value
        /// </summary>
        private static void IncrementCounterBy(string category, string name, string instance, long value)
        {
            if (MonitoringEnabled)
            {
                if (CountersRegistered(category))
                {
                    string prefixedInstance = Settings.Default.Application + ":" + instance;
                    if (prefixedInstance.Length > 127)
                    {
                        prefixedInstance = prefixedInstance.Substring(0, 125) + "..";
                    }

                    // Same prefixing and truncation as SetCounter, but the increment is done
                    // without taking the shared lock.
                    using (var counter =  new PerformanceCounter
                    {
                        CategoryName = category,
                        CounterName = name,
                        InstanceName = prefixedInstance,
                        ReadOnly = false
                    })
                    counter.IncrementBy(value);
                }
                else
                {
                    Logging.LogFrameworkWarning(
                        "Monitoring enabled, but " + category + " counters not registered. Please run Nirvana install util");
                }
            }
        }

        /// <summary>
        ///     Tests if counters registered
        /// </summary>
        private static bool CountersRegistered(string category)
        {
                // Only the category is checked; a category that exists but lacks the named counter
                // is not detected here.
                return (PerformanceCounterCategory.Exists(category));
        }

        /// <summary>
        ///     Registers Nirvana counters
        /// </summary>
        internal static void RegisterCounters()
        {
            // Each category is deleted if present and then recreated, so registering again
            // discards existing values; both are multi-instance so each monitored name gets its
            // own instance.
            CounterCreationData counterData;
            var collection = new CounterCreationDataCollection();

            // Create the timer counters
            counterData = new CounterCreationData();
            // The timer category holds two 32-bit item counters: the last measured duration and
            // the number of completed timings.
            counterData.CounterName = "Timer duration (ms)";
            counterData.CounterHelp = "";
            counterData.CounterType = PerformanceCounterType.NumberOfItems32;
            collection.Add(counterData);

            counterData = new CounterCreationData();
            counterData.CounterName = "Timer count";
            counterData.CounterHelp = "";
            counterData.CounterType = PerformanceCounterType.NumberOfItems32;
            collection.Add(counterData);

            // Create the timer category
            if (PerformanceCounterCategory.Exists(_timerCategory))
            {
                PerformanceCounterCategory.Delete(_timerCategory);
            }
            PerformanceCounterCategory.Create(
                _timerCategory,
                _timerCategoryHelp,
                PerformanceCounterCategoryType.MultiInstance,
                collection);

            // Create the custom counters
            collection = new CounterCreationDataCollection();
            counterData = new CounterCreationData();
            // The custom category has just this one counter; SetCounter and IncrementCounterBy
            // with the public overloads always target it.
            counterData.CounterName = "Custom";
            counterData.CounterHelp = "";
            counterData.CounterType = PerformanceCounterType.NumberOfItems32;
            collection.Add(counterData);

            // Create the custom category
            if (PerformanceCounterCategory.Exists(_customCategory))
            {
                PerformanceCounterCategory.Delete(_customCategory);
            }
            PerformanceCounterCategory.Create(
                _customCategory,
                _customCategoryHelp,
                PerformanceCounterCategoryType.MultiInstance,
                collection);
        }

        /// <summary>
        ///     Unregisters performance counters
        /// </summary>
        internal static void UnregisterCounters()
        {
            // Each category is deleted only if it exists, so calling this when nothing is
            // registered does nothing.
            if (PerformanceCounterCategory.Exists(_timerCategory))
            {
                PerformanceCounterCategory.Delete(_timerCategory);
            }

            if (PerformanceCounterCategory.Exists(_customCategory))
            {
                PerformanceCounterCategory.Delete(_customCategory);
            }
        }

        #endregion

        /// <summary>
        ///     Static MonitorFlag nested class used internally by the Monitoring class.
        /// </summary>
        private static class MonitorFlag
        {
            #region Class members

            private static bool _flag;

            /// <summary>
            ///     Static constructor which reads the monitor flag.
            /// </summary>
            static MonitorFlag()
            {
                try
                {
                    // Read once when MonitorFlag is first used; if reading the setting throws,
                    // monitoring starts disabled.
                    _flag = Settings.Default.EnableMonitoring;
                }
                catch
                {
                    _flag = false;
                }
            }

            public static bool Value
            {
                get { return (_flag); }
                set { _flag = (value); }
            }

            #endregion
        }

        /// <summary>
        ///     Monitoring timer object.
        /// </summary>
        internal class Timer : IDisposable
        {
            #region Instance members

            private readonly string _instance;

            private bool _monitorDisposed;

            private readonly Stopwatch _stopwatch;

            #endregion

            /// <summary>
            ///     Creates a new monitoring timer instance
            /// </summary>
            public Timer(string instance)
            {
                if (MonitoringEnabled)
                {
                    // When monitoring is off at construction, the instance name and stopwatch are
                    // left unset.
                    _instance = instance;
                    _stopwatch = Stopwatch.StartNew();
                    Stopwatch.GetTimestamp();
                }
            }

            public Timer()
            {
                if (MonitoringEnabled)
                {
                    _instance = Utils.AssemblyClassMethodNameOf(ExecutingMethod);
                    _stopwatch = Stopwatch.StartNew();
                    Stopwatch.GetTimestamp();
                }
            }


            private static MethodBase ExecutingMethod
            {
                // Walks back up the call stack and finds the method to be monitored
                get
                {
                    MethodBase method = null;
                    var trace = new StackTrace(false);

                    // Frames are scanned from the innermost outward; the first method whose
                    // declaring type in Nirvana.Core.Common is not Timer, Monitoring, TraceInputs
                    // or Tracing is chosen, so a timer created through those helpers is charged to
                    // their caller. If every frame matches, null is returned.
                    for (int i = 0; i < trace.FrameCount; i++)
                    {
                        StackFrame frame = trace.GetFrame(i);
                        MethodBase tmpMethod = frame.GetMethod();
                        Type methodDeclType = tmpMethod.DeclaringType;
                        if (!(
                                 (methodDeclType.Namespace == "Nirvana.Core.Common" &&
                                  (methodDeclType.Name == "Timer" ||
                                   methodDeclType.Name == "Monitoring" ||
                                   methodDeclType.Name == "TraceInputs" ||
                                   methodDeclType.Name == "Tracing"
                                      )
                                     )
                             )
                        )
                        {
                            method = tmpMethod;
                            break;
                        }
                    }

                    return (method);
                }
            }

            /// <summary>
            ///     Disposes the monitoring timer object
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            ///     Dtor
            /// </summary>
            ~Timer()
            {
                // Passing false records nothing, so a timer that is never disposed leaves no
                // measurement.
                Dispose(false);
            }

            /// <summary>
            ///     Disposes the monitoring timer object
            /// </summary>
            /// <param name="disposing">If set to true the counters are updated</param>
            protected virtual void Dispose(bool disposing)
            {
                // The disposed flag makes a second Dispose do nothing, so each timer adds to the
                // count at most once.
                if (disposing && !_monitorDisposed)
                {
                    _monitorDisposed = true;

                    // For example, a 42 ms timing sets the instance's duration counter to 42 and
                    // raises its count from 7 to 8.
                    SetCounter(_timerCategory, "Timer duration (ms)", _instance, _stopwatch.ElapsedMilliseconds);
                    IncrementCounterBy(_timerCategory, "Timer count", _instance, 1);
                }
            }
        }
    }
}
