#region using

using System.Collections.Generic;
using System.ServiceModel;

using Nirvana.Core.Codes;
using Nirvana.Data.Ado.Codes;
using Nirvana.Data.Ado.Globalization;
using Nirvana.Services.Behaviors.ExceptionHandling;

#endregion

namespace Nirvana.Services.Codes
{
	/// <summary>
	/// The code service
	/// </summary>
	[ServiceContract(Namespace = "http://nirvana/3.1/services/codes/code")]
	[ServiceKnownType(typeof(Code))]
	[ServiceKnownType(typeof(CodeValue))]
	[ServiceKnownType(typeof(Language))]
	[ServiceKnownType(typeof(Translatable))]
	[ServiceKnownType(typeof(Translation))]
	public interface ICodeService
	{
		#region exposed service methods

		/// <summary>
		/// Gets the codes from the system
		/// </summary>
		[OperationContract()]
		[FaultContract(typeof(BusinessFault))]
		ICollection<ICode> GetCodes();

		/// <summary>
		/// Saves the code to the backing store
		/// </summary>
		/// <param name="code">Code.</param>
		[OperationContract]
		[FaultContract(typeof(BusinessFault))]
		void SaveCode(ICode code);

		/// <summary>
		/// Gets the codes by type.
		/// </summary>
		/// <returns>The codes by type.</returns>
		/// <param name="typeName">Code type name.</param>
		/// <param name="activeOnly">Determines if active or not</param>
		[OperationContract]
		[FaultContract(typeof(BusinessFault))]
		ICollection<ICodeValue> GetCodeValuesByTypeName(string typeName, bool activeOnly);

		/// <summary>
		/// Gets the code values by code.
		/// </summary>
		/// <returns>The code values by code.</returns>
		/// <param name="codeId">Code identifier.</param>
		/// <param name="activeOnly">Active only.</param>
		[OperationContract]
		[FaultContract(typeof(BusinessFault))]
		ICollection<ICodeValue> GetCodeValuesByCodeId(int codeId, bool activeOnly);

		/// <summary>
		/// Saves the code values.
		/// </summary>
		/// <param name="codeValues">Code values.</param>
		[OperationContract]
		[FaultContract(typeof(BusinessFault))]
		void SaveCodeValues(ICollection<ICodeValue> codeValues);

		/// <summary>
		/// Creates the code.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(BusinessFault))]
		ICode CreateCode();

		/// <summary>
		/// Creates the code value for a specific code typeId
		/// </summary>
		/// <params name="codeId">Code identifier to create the code value for</params>
		[OperationContract]
		[FaultContract(typeof(BusinessFault))]
		ICodeValue CreateCodeValue(int codeId);

		/// <summary>
		/// Deletes a code
		/// </summary>
		/// <params name="code">Code to delete</params>
		[OperationContract]
		[FaultContract(typeof(BusinessFault))]
		void DeleteCode(ICode code);

		/// <summary>
		/// Deletes a code value
		/// </summary>
		/// <params name="codeValue">CodeValue to delete</params>
		[OperationContract]
		[FaultContract(typeof(BusinessFault))]
		void DeleteCodeValue(ICodeValue codeValue);
		#endregion
	}
}
