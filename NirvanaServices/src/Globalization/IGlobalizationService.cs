#region using

using System.Collections.Generic;
using System.ServiceModel;

using Nirvana.Core.Globalization;
using Nirvana.Data.Ado.Globalization;
using Nirvana.Services.Behaviors.ExceptionHandling;

#endregion

namespace Nirvana.Services.Globalization
{
	/// <summary>
	/// The globalization service for global handling of languages and translations
	/// </summary>
	[ServiceContract(Namespace = "http://nirvana/3.1/services/globalization")]
	[ServiceKnownType(typeof(Language))]
	[ServiceKnownType(typeof(Translation))]
	[ServiceKnownType(typeof(Translatable))]
	public interface IGlobalizationService
	{
		/// <summary>
		/// Gets the list of languages known to the system.
		/// </summary>
		/// <returns>The list of languages known to the the system.</returns>
		[FaultContract(typeof(BusinessFault))]
		[OperationContract]
		List<ILanguage> GetLanguages();

		/// <summary>
		/// Creates the translatable instance
		/// </summary>
		/// <returns>The translatable.</returns>
		[OperationContract]
		[FaultContract(typeof(BusinessFault))]
		ITranslatable CreateTranslatable();

		/// <summary>
		/// Gets a translatable data structure
		/// </summary>
		/// <params name="translatableId">Translatable identifier</params>
		[OperationContract]
		[FaultContract(typeof(BusinessFault))]
		ITranslatable GetTranslatable(int translatableId);

		/// <summary>
		/// Gets translatable data structures
		/// </summary>
		/// <params name="translatableIds">Translatable identifiers</params>
		[OperationContract]
		[FaultContract(typeof(BusinessFault))]
		List<ITranslatable> GetTranslatables(IEnumerable<int> translatableIds);
		
		/// <summary>
		/// Deletes a specific translatable
		/// </summary>
		/// <params name="translatableId">Translatable identifier to delete</params>
		[OperationContract]
		[FaultContract(typeof(BusinessFault))]
		void DeleteTranslatable(int translatableId);

		/// <summary>
		/// Saves a translatable data structure
		/// </summary>
		/// <params name="translatable">Translatable to save</params>
		[OperationContract]
		[FaultContract(typeof(BusinessFault))]
		void SaveTranslatable(ITranslatable translatable);
	}
}
