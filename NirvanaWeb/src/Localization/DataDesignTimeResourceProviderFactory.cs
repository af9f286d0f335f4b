using System;
using System.Web.Compilation;
using System.Web.UI.Design;
using Nirvana.Core.Common;
using Nirvana.Common.Localization;

namespace Nirvana.Web.Localization
{
	///<summary>
	/// Implementation of DesignTimeResourceProviderFactory that create a DataDesignTimeResourceProvider
	/// to use the values from the database at design time.
	///</summary>
	public class DataDesignTimeResourceProviderFactory : DesignTimeResourceProviderFactory
	{
		#region Helpers

		///<summary>
		/// Gets an implementation of IDataResourceHelper
		///</summary>
		/// <returns>
		/// An implementation of IDataResourceHelper</returns>
		///<exception cref="FrameworkException">ResourceDataHelper for Localization not configured in config file.</exception>
		private IDataResourceHelper GetDataResourceHelper()
		{
			//Crea una implementación de IDataResourceHelper
			IDataResourceHelper documentDataResourceHelper = null;
			string dataResourceHelperType = GetResourceDataHelperTypeFromWebConfig();
			// An empty type name is rejected before any type lookup is attempted.
			if (dataResourceHelperType.Length == 0)
				throw new FrameworkException("ResourceDataHelper for Localization not configured in config file.");

			// throwOnError is true and ignoreCase is false, so a name that cannot be resolved
			// throws instead of returning null.
			Type type = Type.GetType(dataResourceHelperType, true, false);
			// The 'as' cast gives null if the created type does not implement IDataResourceHelper,
			// and that null is returned unchanged.
			documentDataResourceHelper = Activator.CreateInstance(type) as IDataResourceHelper;

			return documentDataResourceHelper;
		}

		/// <summary>
		/// Obtiene el tipo que se encarga de obtener los recursos de GlobalMessages a partir de la base de datos.
		/// </summary>
		private static string GetResourceDataHelperTypeFromWebConfig()
		{
			return "Nirvana.Data.Oracle.Localization.DataResourceHelper, Nirvana.Data.Oracle";
		}

		#endregion

        #region Fields
		private IResourceProvider _localResourceProvider;
		private IResourceProvider _globalResourceProvider;
    	private readonly IDataResourceHelper _dataResourceHelper;
    	#endregion

        #region Constructor
		///<summary>
		/// Constructor
		///</summary>
		public DataDesignTimeResourceProviderFactory()
		{
			// One helper per factory, shared by every provider and writer this factory creates.
			_dataResourceHelper = GetDataResourceHelper();
		}
        #endregion

        #region Methods
		public override IResourceProvider CreateDesignTimeGlobalResourceProvider(IServiceProvider serviceProvider, string applicationKey)
		{
            // Created on first call only. Later calls return the same instance even if
            // applicationKey differs.
            if (_globalResourceProvider == null)
			{
                _globalResourceProvider = new DesignTimeGlobalResourceProvider(applicationKey);
			}
			return _globalResourceProvider;
		}

		public override IResourceProvider CreateDesignTimeLocalResourceProvider(IServiceProvider serviceProvider)
		{
            // Cached like the global provider, so the serviceProvider from the first call is kept
            // for the factory's lifetime.
            if (_localResourceProvider == null)
			{
				_localResourceProvider = new DesignTimeLocalResourceProvider(serviceProvider, _dataResourceHelper);
			}
			return _localResourceProvider;
		}

		/// <summary>
		/// Crea un IDesignTimeResourceWriter para ser utilizado por el diseñador.
		/// </summary>
		/// <param name="serviceProvider">El target del recurso</param>
		public override IDesignTimeResourceWriter CreateDesignTimeLocalResourceWriter(IServiceProvider serviceProvider)
		{
			// Unlike the providers, a new writer is created on every call.
			return new DesignTimeLocalResourceProvider(serviceProvider, _dataResourceHelper);
		}

        /// <summary>
		/// Crea un IDesignTimeResourceWriter para ser utilizado por el diseñador.
		/// </summary>
		/// <param name="className">El nombre del control en diseño</param>
		public IDesignTimeResourceWriter CreateDesignTimeLocalResourceWriter(string className)
		{
            return new DesignTimeLocalResourceProvider(className, _dataResourceHelper);
		}

		#endregion
	}
}
