using System;
using System.Resources;
using System.Web.Compilation;
using System.Web.UI.Design;
using Nirvana.Core.Common;
using Nirvana.Common.Localization;
using Nirvana.Web.Properties;

namespace Nirvana.Web.Localization
{
	/// <summary>
	/// IResourceProviderFactory implementation to create DataResourceProvider instances.
	/// </summary>
	[DesignTimeResourceProviderFactory(typeof(DataDesignTimeResourceProviderFactory))]
	public class DataResourceProviderFactory : ResourceProviderFactory
    {
		#region Helpers

		///<summary>
		/// Gets an implementation of IDataResourceHelper
		///</summary>
		/// <returns>
		/// An implementation of IDataResourceHelper</returns>
		///<exception cref="FrameworkException">DataResourceHelper used for Localization is not configured in config file.</exception>
		private static IDataResourceHelper GetDataResourceHelper()
		{
			//Crea una implementación de IDataResourceHelper
			IDataResourceHelper documentDataResourceHelper = null;
			// The type name comes from the DataResourceHelper setting. An empty value is rejected
			// before any lookup.
			string dataResourceHelperType = Settings.Default.DataResourceHelper;
			if (dataResourceHelperType.Length == 0)
				throw new FrameworkException("DataResourceHelper used for Localization is not configured in config file.");

			// throwOnError is true and ignoreCase is false, so an unresolvable name throws rather
			// than returning null.
			Type type = Type.GetType(dataResourceHelperType, true, false);
			// The 'as' cast gives null if the configured type does not implement
			// IDataResourceHelper.
			documentDataResourceHelper = Activator.CreateInstance(type) as IDataResourceHelper;

			return documentDataResourceHelper;
		}

		#endregion

        #region Fields
		private readonly IDataResourceHelper _dataResourceHelper;
        #endregion

        #region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public DataResourceProviderFactory()
		{
			// Resolved once per factory and shared by every provider it creates.
			_dataResourceHelper = GetDataResourceHelper();
		}
        #endregion

        #region Methods

		/// <summary>
		/// Creates a global resource provider which get all the resources for a default culture.
		/// If resource is retrieved with diferent culture, the resource is searched in the next upper region,
		/// and then, to the final default value. <br/>
		/// The default culture is defined at configuration level (see Nirvana.Core.Globalization.GlobalizationManager)
		/// </summary>
		/// <param name="classKey">The global resources class name.</param>
		/// <returns>Global resource provider.</returns>
		public sealed override IResourceProvider CreateGlobalResourceProvider(string classKey)
        {
			// Global providers carry only the class key. The virtual path is null.
			return CreateDataResourceProvider(null, classKey, _dataResourceHelper);
        }

        /// <summary>
        /// Creates a local resource provider which get all the resources for a specific page.
		/// The resources are defined to page at Development time in the Localization section. <br/>
		/// If resource is retrieved with a language different to the one that was used to create
		/// this provider, it could retrive the one of the old language if it was created. If it's
		/// not, then it will fallback to the default language.
        /// </summary>
        /// <param name="virtualPath">Page local resources virtual path.</param>
        /// <returns>Local resource provider.</returns>
        public sealed override IResourceProvider CreateLocalResourceProvider(string virtualPath)
        {
			// A null or empty path skips trimming and is passed on unchanged.
			if (!string.IsNullOrEmpty(virtualPath))
            {
                // Relies on HttpContext.Current, so this must run within a request.
                string applicationPath = System.Web.HttpContext.Current.Request.ApplicationPath;

                // Normalised so "/shop" and "/shop/" strip alike. Example:
                // "/shop/orders/list.aspx" becomes "orders/list.aspx". For the root "/",
                // "/default.aspx" becomes "default.aspx".
                if (!applicationPath.EndsWith("/"))
                {
                    applicationPath += "/";
                }

                // The match is case-sensitive. Paths outside the application path are kept whole.
                if (virtualPath.StartsWith(applicationPath))
                {
                    virtualPath = virtualPath.Remove(0, applicationPath.Length);
                }
            }
			return CreateDataResourceProvider(virtualPath, null, _dataResourceHelper);
        }

		/// <summary>
		/// Connected to LocalizationPropertyProvider calls
		/// to CreateProvider.
		/// </summary>
		/// <param name="virtualPath">Path of the resource</param>
		/// <param name="className">Class resource use in Extenders</param>
		/// <returns>Instance of DataResourceProvider</returns>
        public virtual IResourceProvider CreateDataResourceProvider(string virtualPath, string className, IDataResourceHelper dataResourceHelper)
		{
			// Virtual so a subclass can return another provider. Both factory methods pass through
			// here.
			return new DataResourceProvider(virtualPath, className, dataResourceHelper);
		}
        #endregion
    }
}
