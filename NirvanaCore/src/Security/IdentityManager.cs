/*
 * Routes identity lookups through one application-wide identity provider cached in application
 * state. The first read of CurrentProvider builds it, by reflection from the configured type name,
 * or from the container when that setting is empty. Other members forward to the provider or
 * return configured codes.
 */
using System;
using System.Web;
using Unity;
using Nirvana.Core.Security.Principal;
using Nirvana.Core.State;

namespace Nirvana.Core.Security
{
	public static class IdentityManager
	{
		#region identity provider

		private const string _currentProviderKey = "Nirvana.Core.Security.IdentityProvider";

		internal static IIdentityProvider CurrentProvider
		{
			get
			{
				IIdentityProvider value = StateManager.Application[_currentProviderKey] as IIdentityProvider;

				// A missing entry, or one that isn't an IIdentityProvider, triggers creation;
				// setting null forces re-creation on the next read.
				if (value == null)
				{
					value = CreateOrResolve<IIdentityProvider>(Nirvana.Core.Properties.Settings.Default.IdentityProvider);
					StateManager.Application[_currentProviderKey] = value;
				}

				return value;
			}
			set
			{
				StateManager.Application[_currentProviderKey] = value;
			}
		}

		private static T CreateOrResolve<T>(string fullyQualifiedTypeName)
		{
			if (!String.IsNullOrEmpty(fullyQualifiedTypeName))
			{
				// Resolve the type via Reflection
				Type type = Type.GetType(fullyQualifiedTypeName, true);
				// GetType with true throws if the name can't be resolved, and the cast throws if
				// the type doesn't implement T.
				return (T)Activator.CreateInstance(type);
			}
			else
				// Resolve the type from the container
				return NirvanaContainer.Default.GetInstance<T>();
		}

		#endregion

		public static IIdentity GetIdentity(string userId)
		{
			return CurrentProvider.GetIdentity(userId);
		}

		public static string ApplicationCode
		{
			get
			{
				return Nirvana.Core.Properties.Settings.Default.Application;
			}
		}

		public static string CompanyCode
		{
			get
			{
				return Nirvana.Core.Properties.Settings.Default.CompanyCode;
			}
		}

		public static IIdentity GetEmptyIdentity()
		{
			return CurrentProvider.GetEmptyIdentity();
		}

		public static System.Collections.Generic.ICollection<IIdentity> GetIdentitiesByRole(string role)
		{
			return CurrentProvider.GetIdentitiesByRole(role);
		}
	}
}
