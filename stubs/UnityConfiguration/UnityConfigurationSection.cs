// Stand-in for Microsoft.Practices.Unity.Configuration (the Unity 1.2 <unity> configuration section):
// reads <typeAliases> and <containers>/<container name=...> with <types>/<type type= mapTo= name=><lifetime type=/>
// and <instances>/<add type= name= value=/>, and registers them on a real Unity 5 container.
// Declare it with: <section name="unity" type="Microsoft.Practices.Unity.Configuration.UnityConfigurationSection, Microsoft.Practices.Unity.Configuration"/>
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Unity;
using Unity.Lifetime;

namespace Microsoft.Practices.Unity.Configuration
{
    /// <summary>The &lt;unity&gt; section.</summary>
    public class UnityConfigurationSection : IConfigurationSectionHandler
    {
        public UnityContainerElementCollection Containers { get; private set; }

        object IConfigurationSectionHandler.Create(object parent, object configContext, XmlNode section)
        {
            // Unknown elements and attributes are silently skipped in this stub, while Unity's
            // section, built on System.Configuration elements, rejects them with a configuration
            // error.
            var root = XElement.Parse(section.OuterXml);
            var aliases = new Dictionary<string, string>();
            var typeAliases = root.Element("typeAliases");
            if (typeAliases != null)
            {
                foreach (var alias in typeAliases.Elements("typeAlias"))
                {
                    aliases[(string)alias.Attribute("alias")] = (string)alias.Attribute("type");
                }
            }
            var containers = root.Element("containers");
            return new UnityConfigurationSection
            {
                Containers = new UnityContainerElementCollection(containers == null
                    ? new UnityContainerElement[0]
                    : containers.Elements("container").Select(c => new UnityContainerElement(c, aliases)))
            };
        }
    }

    /// <summary>The configured containers, by name.</summary>
    public class UnityContainerElementCollection : IEnumerable
    {
        private readonly List<UnityContainerElement> _containers;

        internal UnityContainerElementCollection(IEnumerable<UnityContainerElement> containers)
        {
            _containers = containers.ToList();
        }

        /// <summary>The container with the given name, or null.</summary>
        public UnityContainerElement this[string name]
        {
            get { return _containers.FirstOrDefault(c => c.Name == name); }
        }

        public int Count { get { return _containers.Count; } }

        public IEnumerator GetEnumerator() { return _containers.GetEnumerator(); }
    }

    /// <summary>One &lt;container&gt;: its type mappings and instances.</summary>
    public class UnityContainerElement
    {
        private readonly XElement _element;
        private readonly IDictionary<string, string> _aliases;

        internal UnityContainerElement(XElement element, IDictionary<string, string> aliases)
        {
            _element = element;
            _aliases = aliases;
            Name = (string)element.Attribute("name") ?? string.Empty;
        }

        public string Name { get; private set; }

        /// <summary>Registers the configured types and instances on the given container.</summary>
        public void Configure(IUnityContainer container)
        {
            // Only the types and instances elements are read here; a container's extensions and
            // extensionConfig entries are ignored in this stub, whereas Unity applies them to the
            // container.
            var types = _element.Element("types");
            if (types != null)
            {
                foreach (var type in types.Elements("type"))
                {
                    var from = ResolveType((string)type.Attribute("type"));
                    var mapTo = (string)type.Attribute("mapTo");
                    var lifetime = type.Element("lifetime");
                    container.RegisterType(from, mapTo == null ? from : ResolveType(mapTo), (string)type.Attribute("name"),
                        CreateLifetime(lifetime == null ? null : (string)lifetime.Attribute("type")));
                }
            }
            var instances = _element.Element("instances");
            if (instances != null)
            {
                foreach (var instance in instances.Elements("add"))
                {
                    var type = ResolveType((string)instance.Attribute("type") ?? "System.String");
                    var value = TypeDescriptor.GetConverter(type).ConvertFromInvariantString((string)instance.Attribute("value"));
                    container.RegisterInstance(type, (string)instance.Attribute("name"), value, new ContainerControlledLifetimeManager());
                }
            }
        }

        private Type ResolveType(string name)
        {
            string aliased;
            return Type.GetType(_aliases.TryGetValue(name, out aliased) ? aliased : name, true);
        }

        private ITypeLifetimeManager CreateLifetime(string name)
        {
            if (string.IsNullOrEmpty(name)) return new TransientLifetimeManager();
            switch (name.ToLowerInvariant())
            {
                case "singleton": return new ContainerControlledLifetimeManager();
                case "external": return new ExternallyControlledLifetimeManager();
                case "perthread": return new PerThreadLifetimeManager();
                case "transient": return new TransientLifetimeManager();
                default: return (ITypeLifetimeManager)Activator.CreateInstance(ResolveType(name));
            }
        }
    }
}
