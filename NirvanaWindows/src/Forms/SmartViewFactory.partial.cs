/*
 * Creates view forms from a slash-separated target path. The path is turned into an
 * assembly-qualified type name under UIAssembly, the type is instantiated by reflection, and the
 * result is stored in a dictionary keyed by the current controller. The dictionary is created
 * lazily on first access and emptied by ClearCache.
 */
using System;
using System.Collections.Generic;
using Nirvana.Core.Globalization;
using Nirvana.Core.Navigation;
using Nirvana.Core.Process;
using Nirvana.Core.State;

namespace Nirvana.Windows.Forms
{
    /// <summary>
    /// FX Assembly Instance
    /// </summary>
    public partial class SmartViewFactory
    {
        private Dictionary<string, FormBase> _cache;

        private Dictionary<string, FormBase> Cache
        {
            get
            {
                if (_cache == null)
                {
                    _cache = new Dictionary<string, FormBase>();
                }
                return _cache;
            }
        }

        public FormBase Create(string target)
        {
            // The key joins the current controller's hash code text with the target, so the same
            // target opened under different controllers gets separate entries. A repeat Create
            // under the same key replaces the stored view.
            string key = GlobalizationManager.StringOf(ControllerBase.Current.GetHashCode()) + target;
            // The type lookup throws when the type cannot be found and is case-sensitive. If the
            // type is not a FormBase, the cast yields null and null is cached and returned.
            Type type = Type.GetType(ConstructTypeName(target), true, false);
            var view = Activator.CreateInstance(type) as FormBase;
            Cache[key] = view;
            return view;
        }

        public void ClearCache()
        {
            Cache.Clear();
        }

        private string ConstructTypeName(string target)
        {
            if (target.StartsWith("~")) //get over it, we already resolved it.
            {
                target = target.Substring(1);
            }

            // Concatenates without adding a separator. For example, UIAssembly "App.UI" with
            // target "~Views/Orders" gives "App.UIViews.Orders, App.UI".
            return UIAssembly + target.Replace('/', '.') + ", " + UIAssembly;
        }

        /// <summary>
        /// {get;set;}
        /// </summary>
        public string UIAssembly { get; set; }
    }
}
