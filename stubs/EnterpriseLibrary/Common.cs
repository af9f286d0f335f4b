// Stand-in for Enterprise Library 4.1 Common (configuration sources, named configuration elements, assemblers)
// and ObjectBuilder2's IBuilderContext: only the members Nirvana calls.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;

namespace Microsoft.Practices.ObjectBuilder2
{
    /// <summary>Build context handed to assemblers (no build plan here: the stand-in passes null).</summary>
    public interface IBuilderContext { }
}

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>A source of configuration sections.</summary>
    public interface IConfigurationSource
    {
        /// <summary>
        /// Only GetSection is declared in this stub. Enterprise Library's IConfigurationSource also
        /// has Add, Remove and section change handler members.
        /// </summary>
        object GetSection(string sectionName);
    }

    /// <summary>Reads sections from the application's configuration file.</summary>
    public class SystemConfigurationSource : IConfigurationSource
    {
        public object GetSection(string sectionName) { return ConfigurationManager.GetSection(sectionName); }
    }

    /// <summary>Names the configuration data class of a runtime type (filters).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ConfigurationElementTypeAttribute : Attribute
    {
        public ConfigurationElementTypeAttribute(Type configurationType) { ConfigurationType = configurationType; }
        public Type ConfigurationType { get; private set; }
    }

    /// <summary>A configuration element with a name.</summary>
    public class NamedConfigurationElement : ConfigurationElement
    {
        public NamedConfigurationElement() { }
        public NamedConfigurationElement(string name) { Name = name; }

        [ConfigurationProperty("name", IsKey = true, IsRequired = true)]
        public string Name { get { return (string)this["name"]; } set { this["name"] = value; } }

        /// <summary>Reads the element's attributes and children from the given XML.</summary>
        internal void Load(XmlReader reader)
        {
            reader.MoveToContent();
            DeserializeElement(reader, false);
        }
    }

    /// <summary>A named configuration element that also names a runtime type.</summary>
    public class NameTypeConfigurationElement : NamedConfigurationElement
    {
        public NameTypeConfigurationElement() { }
        public NameTypeConfigurationElement(string name, Type type) : base(name) { Type = type; }

        [ConfigurationProperty("type")]
        public string TypeName { get { return (string)this["type"]; } set { this["type"] = value; } }

        public Type Type
        {
            get { return string.IsNullOrEmpty(TypeName) ? null : System.Type.GetType(TypeName, true); }
            set { TypeName = value == null ? null : value.AssemblyQualifiedName; }
        }
    }

    /// <summary>A collection of named elements (&lt;add name="..."/&gt;).</summary>
    public class NamedElementCollection<T> : ConfigurationElementCollection, IEnumerable<T>
        where T : NamedConfigurationElement, new()
    {
        protected override ConfigurationElement CreateNewElement() { return new T(); }
        protected override object GetElementKey(ConfigurationElement element) { return ((T)element).Name; }
        public void Add(T element) { BaseAdd(element); }
        public T Get(string name) { return (T)BaseGet(name); }

        public new IEnumerator<T> GetEnumerator()
        {
            foreach (T element in (System.Collections.IEnumerable)this) yield return element;
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder
{
    using Microsoft.Practices.ObjectBuilder2;

    /// <summary>Builds a runtime object from its configuration data.</summary>
    public interface IAssembler<TObject, TConfiguration>
    {
        TObject Assemble(IBuilderContext context, TConfiguration objectConfiguration,
                         IConfigurationSource configurationSource, ConfigurationReflectionCache reflectionCache);
    }

    /// <summary>Names the assembler of a configuration data class.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AssemblerAttribute : Attribute
    {
        public AssemblerAttribute(Type assemblerType) { AssemblerType = assemblerType; }
        public Type AssemblerType { get; private set; }
    }

    /// <summary>Caches attribute look-ups on configuration types.</summary>
    public class ConfigurationReflectionCache
    {
        private readonly Dictionary<KeyValuePair<Type, Type>, Attribute> _cache = new Dictionary<KeyValuePair<Type, Type>, Attribute>();

        public TAttribute GetCustomAttribute<TAttribute>(Type type) where TAttribute : Attribute
        {
            var key = new KeyValuePair<Type, Type>(type, typeof(TAttribute));
            Attribute result;
            lock (_cache)
            {
                if (!_cache.TryGetValue(key, out result))
                {
                    result = Attribute.GetCustomAttribute(type, typeof(TAttribute), true);
                    _cache[key] = result;
                }
            }
            return (TAttribute)result;
        }
    }
}
