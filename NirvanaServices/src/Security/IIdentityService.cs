#region using

using System.ServiceModel;
using Nirvana.Services.Behaviors.ExceptionHandling;
using System.Collections.Generic;
using Nirvana.Services.Security.DataContract;

#endregion

namespace Nirvana.Services.Security
{
	/// <summary>
	/// The identity service contract
	/// </summary>
	[ServiceContract(Namespace = "http://nirvana/3.1/services/security/identity")]
	public interface IIdentityService
	{
		/// <summary>
		/// Gets the identity to whom the user ID belongs
		/// </summary>
		/// <param name="userId">The user ID for whom the identity belongs</param>
		/// <returns>Identity instance</returns>
		[FaultContract(typeof(BusinessFault))]
		[OperationContract]
		Identity GetIdentity(string userId);

		/// <summary>
		/// Gets the identities by role.
		/// </summary>
		/// <returns>The identities by role.</returns>
		/// <param name="role">Role.</param>
		[FaultContract(typeof(BusinessFault))]
		[OperationContract]
		ICollection<Identity> GetIdentitiesByRole(string role);
	}
}
