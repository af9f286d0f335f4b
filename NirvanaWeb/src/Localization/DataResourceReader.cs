using System;
using System.Collections;
using System.Resources;

namespace Nirvana.Web.Localization
{
	/// <summary>
	/// Implements IResourceReader to retrieve resources needed from a resource provider.
	/// </summary>
	sealed class DataResourceReader : IResourceReader
	{
		#region Fields

		/// <summary>
		/// Wraps the given dictionary without copying it, so it enumerates the same instance held
		/// in the provider's cache.
		/// </summary>
		private IDictionary _resources;

		#endregion

		#region Constructor

		public DataResourceReader(IDictionary resources)
		{
			_resources = resources;
		}

		#endregion

		#region IResourceReader Members

		/// <summary>
		/// Returns an IDictionaryEnumerator that iterates through the Dictionary object instance.
		/// </summary>
		/// <returns>An IDictionaryEnumerator that iterates through the Dictionary object.</returns>
		IDictionaryEnumerator IResourceReader.GetEnumerator()
		{
			return this._resources.GetEnumerator();
		}

		/// <summary>
		/// Releases the underlying resources.
		/// </summary>
		void IResourceReader.Close()
		{
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _resources.GetEnumerator();
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Nothing is released because the dictionary belongs to the provider's cache.
		/// </summary>
		void IDisposable.Dispose()
		{
		}

		#endregion
	}
}
