/*
 * Routes reads and writes of codes and code values to a code provider that is cached per request
 * in StateManager.Request. The first access in a request builds the provider, either by reflection
 * from the configured type name or from the application container, and stores it for reuse. Each
 * public method opens a trace scope over its inputs and then delegates to the provider. Overloads
 * without a session call their session overload with null.
 */
using System;
using System.Collections.Generic;
using Nirvana.Core.Common;
using Nirvana.Core.Properties;
using Nirvana.Core.State;
using Nirvana.Core.Transactions;

namespace Nirvana.Core.Codes
{
    /// <summary>
    /// Description of CodeManager.
    /// </summary>
    public static class CodeManager
    {
        /// <summary>
        /// Key under which the provider is cached in request state.
        /// </summary>
        const string _currentProviderKey = "Nirvana.Core.Codes.CodeProvider";

        /// <summary>
		/// Gets the current code provider.
		/// </summary>
		internal static ICodeProvider Current
		{
			get
			{
				// The 'as' cast yields null both when nothing is stored and when the stored object
				// is not an ICodeProvider, so either case leads to a new provider.
				ICodeProvider provider = StateManager.Request[_currentProviderKey] as ICodeProvider;
				
				if (provider == null)
				{
					provider = CreateOrResolve<ICodeProvider>(Settings.Default.CodeProvider);

					// Caching here means later calls in the same request reuse this instance
					// instead of creating another.
					StateManager.Request[_currentProviderKey] = provider;
				}

				return provider;
			}
            set
			{
				// Assigning null clears the cache, so the next read builds a provider again from
				// settings.
				StateManager.Request[_currentProviderKey] = value;
			}
        }
		
		/// <summary>
		/// Creates an instance of the given code provider type or resolves one from the application dependency container.
		/// </summary>
		static T CreateOrResolve<T>(string fullyQualifiedTypeName)
		{
			if (!String.IsNullOrEmpty(fullyQualifiedTypeName))
			{
				// Passing true makes an unknown type name throw instead of returning null;
				// CreateInstance then needs a public parameterless constructor.
				Type parserType = Type.GetType(fullyQualifiedTypeName, true);
				return (T)Activator.CreateInstance(parserType);
			}
			else
			{
				// A null or empty setting falls back to the container.
				return NirvanaContainer.Default.GetInstance<T>();
			}
		}
		
		public static ICollection<ICode> GetCodes()
		{
			using (Tracing.NewTraceInputs())
			{
				// The outer and inner overloads each open their own trace scope, so the scopes
				// nest.
				return GetCodes(null);
			}
		}
		
		public static ICollection<ICode> GetCodes(ISession session)
		{
			using (Tracing.NewTraceInputs())
			{
				return Current.GetCodes(session);
			}
		}
		
		public static void SaveCode(ICode code, ISession session)
		{
			using (Tracing.NewTraceInputs(code))
			{
				Current.SaveCode(code, session);
			}
		}
		
		public static ICollection<ICodeValue> GetCodeValues(string typeName, bool activeOnly)
		{
			using (Tracing.NewTraceInputs(typeName, activeOnly))
			{
				return GetCodeValues(typeName, activeOnly, null);
			}
		}
		
		public static ICollection<ICodeValue> GetCodeValues(string typeName, bool activeOnly, ISession session)
		{
			using (Tracing.NewTraceInputs(typeName, activeOnly))
			{
				return Current.GetCodeValues(typeName, activeOnly, session);
			}
		}
		
		public static ICollection<ICodeValue> GetCodeValues(int codeId, bool activeOnly)
		{
			using (Tracing.NewTraceInputs(codeId, activeOnly))
			{
				return GetCodeValues(codeId, activeOnly, null);
			}
		}
		
		public static ICollection<ICodeValue> GetCodeValues(int codeId, bool activeOnly, ISession session)
		{
			using (Tracing.NewTraceInputs(codeId, activeOnly))
			{
				return Current.GetCodeValues(codeId, activeOnly, session);
			}
		}
				
		public static void SaveCodeValues(ICollection<ICodeValue> codeValues)
		{
			using (Tracing.NewTraceInputs(codeValues))
			{
				SaveCodeValues(codeValues, null);
			}
		}
		
		public static void SaveCodeValues(ICollection<ICodeValue> codeValues, ISession session)
		{
			using (Tracing.NewTraceInputs(codeValues))
			{
				Current.SaveCodeValues(codeValues, session);
			}
		}
    }
}
