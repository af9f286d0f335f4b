/*
 * Implements a read-only settings provider fed by the abstract LoadSettingsFromDatabase. On the
 * first GetPropertyValues call each stored setting is validated and converted to the type its
 * SettingType names, and the results are kept for the life of the instance. Requested properties
 * found there by exact name get the stored value; others fall back to their declared default.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Configuration;
using System.Reflection;
using Nirvana.Core.Common;

namespace Nirvana.Common.Configuration
{
    /// <summary>
    /// A configuration provider that allows the program to pull settings from a database
    /// through the abstract <see cref="LoadSettingsFromDatabase"/> method.
    /// </summary>
    public abstract class SettingsProviderBase : SettingsProvider 
    {
        #region Fields (2) 

        /// <summary>
        /// Null until first read; if loading throws, it stays null and the next access loads again.
        /// </summary>
        private Dictionary<string, object> _configurationDictionary;
        private string _applicationName;

        #endregion Fields 

        #region Methods

        // Protected Abstract Methods (1) 

        protected abstract ReadOnlyCollection<Setting> LoadSettingsFromDatabase();

        private Dictionary<string, object> ConfigurationDictionary 
        {
            get
            {
                if (_configurationDictionary == null)
                {
                    _configurationDictionary = LoadValuesFromDatabase();
                }

                return _configurationDictionary;
            }
        }

        /// <summary>
        /// The name argument is ignored; the provider is registered under ApplicationName, which
        /// falls back to the assembly name when unset.
        /// </summary>
        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(this.ApplicationName, config);
        }

        public override string ApplicationName
        {
            get
            {
                // A null or empty value, including one assigned through the setter, is replaced by
                // the simple name of the assembly containing this code, not of the calling
                // application.
                if (string.IsNullOrEmpty(_applicationName))
                {
                    _applicationName = Assembly.GetExecutingAssembly().GetName().Name;
                }

                return _applicationName;
            }
            set { _applicationName = value;}
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            SettingsPropertyValueCollection spvc = new SettingsPropertyValueCollection();

            foreach (SettingsProperty p in collection)
            {
                SettingsPropertyValue spv = new SettingsPropertyValue(p);
                spv.IsDirty = false;

                // The dictionary's default comparer is case-sensitive, so a property named
                // "Timeout" does not match a stored setting named "timeout".
                if (ConfigurationDictionary.ContainsKey(p.Name))
                {
                    spv.SerializedValue = ConfigurationDictionary[p.Name];
                    spv.PropertyValue = ConfigurationDictionary[p.Name];
                }
                else
                {
                    // A missing setting gets the property's declared DefaultValue as is, without
                    // the conversion applied to stored values.
                    spv.SerializedValue = p.DefaultValue;
                    spv.PropertyValue = p.DefaultValue;
                }
                spvc.Add(spv);
            }

            return spvc;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            // since we don't need to save any settings throw a nicely worded
            // exception if someone somehow calls this method
            throw new NotImplementedException("The DatabaseSettingsProvider only supports reading values from the database.");
        }

        private Dictionary<string, object> LoadValuesFromDatabase()
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();

            // get all of the config settings from the database repository
            ReadOnlyCollection<Setting> configSettings = LoadSettingsFromDatabase();

            foreach (Setting setting in configSettings)
            {
                // man this is really wordy but we need it to be very specific 
                // since this is independent of both settings and any application
                // using settings
                if (string.IsNullOrEmpty(setting.SettingType))
                {
                    throw new FrameworkException(string.Format("Configuration property type is empty for {0}", setting.SettingName));
                }

                // Passing false makes GetType return null instead of throwing; a name that is not
                // assembly-qualified resolves only in the executing assembly and mscorlib, e.g.
                // "System.Int32".
                Type type = Type.GetType(setting.SettingType, false);

                if (type == null)
                {
                    throw new FrameworkException(string.Format("Unable to construct a type for {0}. Make sure the given type is in the current executing assembly or in mscorlib", setting.SettingType));
                }

                // Only strings may be empty; an empty string setting is stored as "" and a null
                // one as null.
                if (type != typeof(string) && string.IsNullOrEmpty(setting.SettingValue))
                {
                    throw new FrameworkException(string.Format("Configuration property value is empty for {0}", setting.SettingName));
                }

                // Conversion uses the current culture: type "System.Int32" with value "42" stores
                // a boxed 42, while "abc" throws FormatException and aborts the whole load.
                object settingValue = Convert.ChangeType(setting.SettingValue, type);

                // Add throws on a duplicate or null setting name, so names must be unique across
                // the loaded set.
                dic.Add(setting.SettingName, settingValue);
            }

            return dic;
        }

        #endregion Methods
    }
}
