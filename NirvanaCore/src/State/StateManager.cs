/*
 * Static entry point for state. It lazily builds the Application, Session and Request wrappers
 * over one state provider, exposes the active controller's scenario, and clears or serializes
 * state. The provider is resolved once and cached under a fixed key, in the current HTTP context's
 * items while a request is running and in AppDomain data otherwise. Session and application tables
 * are turned into bytes and back with BinaryFormatter.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;

using Nirvana.Core.Navigation;
using Nirvana.Core.Process;

using Nsu = Nirvana.Core.Utilities;
using SCom = Nirvana.Core.Common;

namespace Nirvana.Core.State
{
    public static class StateManager
    {
        /// <summary>
        /// Each wrapper is built on the first access of its property and kept for the AppDomain; it
        /// keeps the provider that CurrentProvider returned at that moment.
        /// </summary>
        private static Application _application;
        private static Request _request;
        private static Session _session;

        public static Application Application
        {
            get
            {
                if (_application == null)
                {
                    _application = new Application(CurrentProvider);
                }

                return _application;
            }
        }

        public static Session Session
        {
            get
            {
                if (_session == null)
                {
                    _session = new Session(CurrentProvider);
                }

                return _session;
            }
        }

        public static Request Request
        {
            get
            {
                if (_request == null)
                {
                    _request = new Request(CurrentProvider);
                }

                return _request;
            }
        }

        internal static IStateProvider CurrentProvider
        {
            get
            {
                // The provider is cached under one key. HttpContext.Items lives for a single
                // request, so a web run resolves a fresh provider per request, while outside a
                // request the AppDomain copy is reused.
                var result = GetSingleton("__KF_StateProvider__") as IStateProvider;

                if (result == null)
                {
                    result = CreateOrResolve<IStateProvider>(Properties.Settings.Default.StateProvider);
                    SetSingleton("__KF_StateProvider__", result);
                }

                return result;
            }
        }

        /// <summary>
        /// A non-empty setting names a type that is loaded with throwOnError, so an unknown name
        /// throws, and the type is built with its parameterless constructor. An empty or null
        /// setting falls back to the container's registration for T.
        /// </summary>
        private static T CreateOrResolve<T>(string fullyQualifiedTypeName)
        {
            if (!string.IsNullOrEmpty(fullyQualifiedTypeName))
            {
                var type = Type.GetType(fullyQualifiedTypeName, true);
                return (T) Activator.CreateInstance(type);
            }
            return NirvanaContainer.Default.GetInstance<T>();
        }

        public static Scenario Scenario
        {
            get
            {
                // Null when no controller is active.
                if (ControllerBase.Current != null)
                {
                    return ControllerBase.Current.ScenarioState;
                }
                return null;
            }
        }

        public static void ClearAll()
        {
            // Session-level state (navigation, request, session) is cleared before application
            // state.
            using (SCom.Tracing.NewTraceInputs())
            {
                ClearSession();
            }

            ClearApplication();
        }

        public static void ClearSession()
        {
            using (SCom.Tracing.NewTraceInputs())
            {
                NavigationManager.Clear();
            }

            Request.Clear();
            Session.Clear();
        }

        public static void ClearApplication()
        {
            using (SCom.Tracing.NewTraceInputs())
            {
                Application.Clear();
            }
        }

        /// <summary>
        /// Looks in the current request's Items when an HTTP context exists, else in AppDomain
        /// data. SetSingleton writes to the same place, so both must run under the same context.
        /// </summary>
        internal static object GetSingleton(string key)
        {
            var context = HttpContext.Current;

            if (context != null)
            {
                return context.Items[key];
            }

            return AppDomain.CurrentDomain.GetData(key);
        }

        internal static void SetSingleton(string key, object obj)
        {
            var context = HttpContext.Current;

            if (context != null)
            {
                context.Items[key] = obj;
            }
            else
            {
                AppDomain.CurrentDomain.SetData(key, obj);
            }
        }

        internal static void SerializationCheck()
        {
        }

        /// <summary>
        /// Event handlers are removed from every controller on the provider's stack before
        /// serializing, so any of those controllers reached from the session table are written
        /// without their handler delegates.
        /// </summary>
        internal static byte[] SerializeSession()
        {
            byte[] bytes;

            using (SCom.Tracing.NewTraceInputs())
            {
                var bf = new BinaryFormatter();
                var ms = new MemoryStream();

                // PreSession event handlers
                foreach (ControllerBase controller in CurrentProvider.StackState)
                {
                    controller.ClearEventHandlers();
                }
                bf.Serialize(ms, CurrentProvider.SessionState);
                bytes = ms.GetBuffer();
                ms.Close();
            }

            return bytes;
        }

        /// <summary>
        /// Returns null if the deserialized root is not a Hashtable.
        /// </summary>
        internal static Hashtable DeserializeSession(byte[] ba)
        {
            Hashtable result;

            using (SCom.Tracing.NewTraceInputs(ba))
            {
                var ms = new MemoryStream(ba);
                var bf = new BinaryFormatter();
                result = bf.Deserialize(ms) as Hashtable;
                ms.Close();
            }

            return result;
        }

        /// <summary>
        /// Same as SerializeSession but for the application table, with no controller handlers
        /// touched.
        /// </summary>
        internal static byte[] SerializeApplication()
        {
            byte[] bytes;

            using (SCom.Tracing.NewTraceInputs())
            {
                var bf = new BinaryFormatter();
                var ms = new MemoryStream();

                bf.Serialize(ms, CurrentProvider.ApplicationState);
                bytes = ms.GetBuffer();
                ms.Close();
            }

            return bytes;
        }

        internal static Hashtable DeserializeApplication(byte[] ba)
        {
            Hashtable result;

            using (SCom.Tracing.NewTraceInputs(ba))
            {
                var ms = new MemoryStream(ba);
                var bf = new BinaryFormatter();
                result = bf.Deserialize(ms) as Hashtable;
                ms.Close();
            }

            return result;
        }
    }
}
