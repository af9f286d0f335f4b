/*
 * Serves a designed page's local resources to the ASP.NET designer and gathers the keys and values
 * the designer writes. Resources loads the stored entries once, in the default language, by the
 * page's virtual path or by the class name. On every read it lays the written entries over the
 * stored ones, so a written value wins over a stored one with the same case-insensitive key.
 * Written entries are held only in memory; Generate, Close and Dispose just drop the loaded set so
 * the next read fetches it again and reapplies the writes.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Globalization;
using System.Resources;
using System.Web.Compilation;
using System.Web.UI;
using System.Web.UI.Design;
using Nirvana.Common.Localization;
using Nirvana.Core.Globalization;

namespace Nirvana.Web.Localization
{
    /// <summary>
    /// Local resources of the page being designed, read from the database through the IDataResourceHelper; the
    /// resource keys the designer creates are collected in memory (the database is filled by the translation tools).
    /// </summary>
    internal sealed class DesignTimeLocalResourceProvider : IResourceProvider, IDesignTimeResourceWriter
    {
        private readonly IDataResourceHelper _dataResourceHelper;
        private readonly string _virtualPath;
        private readonly string _className;
        /// <summary>
        /// Values added through AddResource; they outlive Generate and are merged into every read
        /// of Resources.
        /// </summary>
        private readonly Hashtable _written = new Hashtable(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Loaded stored resources plus the writes; null until the first read and again after
        /// Generate.
        /// </summary>
        private IDictionary _resources;

        public DesignTimeLocalResourceProvider(IServiceProvider serviceProvider, IDataResourceHelper dataResourceHelper)
        {
            _dataResourceHelper = dataResourceHelper;
            // Without a service provider, a designer host or a TemplateControl root, the virtual
            // path stays null, and this constructor leaves the class name null too.
            var host = serviceProvider == null ? null : serviceProvider.GetService(typeof(IDesignerHost)) as IDesignerHost;
            var root = host == null ? null : host.RootComponent as TemplateControl;
            _virtualPath = root == null ? null : root.AppRelativeVirtualPath;
        }

        public DesignTimeLocalResourceProvider(string className, IDataResourceHelper dataResourceHelper)
        {
            // This constructor leaves the virtual path null, so the lookup goes by the class name.
            _className = className;
            _dataResourceHelper = dataResourceHelper;
        }

        private IDictionary Resources
        {
            get
            {
                if (_resources == null)
                {
                    _resources = new Hashtable(StringComparer.OrdinalIgnoreCase);
                    // Without a helper the set holds only the written entries.
                    if (_dataResourceHelper != null)
                    {
                        var stored = _dataResourceHelper.GetResources(_virtualPath, _className, GlobalizationManager.DefaultLanguage.Id, true);
                        if (stored != null) foreach (DictionaryEntry entry in stored) _resources[entry.Key] = entry.Value;
                    }
                }
                // Runs on every access, not just on load, so a value added after the first read is
                // seen by the next read.
                foreach (DictionaryEntry entry in _written) _resources[entry.Key] = entry.Value;
                return _resources;
            }
        }

        object IResourceProvider.GetObject(string resourceKey, CultureInfo culture)
        {
            return resourceKey == null ? null : Resources[resourceKey];
        }

        IResourceReader IResourceProvider.ResourceReader
        {
            get { return new DataResourceReader(Resources); }
        }

        public string CreateResourceKey(string resourceName, object obj)
        {
            var control = obj as Control;
            // Base name: the given name, else the control's ID, else "Resource". For example,
            // control ID "Title" with "TitleResource1" already present gives "TitleResource2".
            var baseName = !string.IsNullOrEmpty(resourceName) ? resourceName : control != null && control.ID != null ? control.ID : "Resource";
            var index = 1;
            while (Resources.Contains(baseName + "Resource" + index)) index++;
            return baseName + "Resource" + index;
        }

        public void AddResource(string name, object value)
        {
            // A later write of the same name replaces the earlier one; names compare
            // case-insensitively.
            _written[name] = value;
        }

        public void AddResource(string name, string value)
        {
            _written[name] = value;
        }

        public void AddResource(string name, byte[] value)
        {
            _written[name] = value;
        }

        public void Generate()
        {
            // Only the loaded set is dropped; _written is kept and reapplied on the next read.
            _resources = null;
        }

        public void Close()
        {
            Generate();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
