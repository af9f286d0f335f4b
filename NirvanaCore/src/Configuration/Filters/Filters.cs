using System;
using System.Collections.Generic;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Filters;
using Microsoft.Practices.ObjectBuilder2;
using Nirvana.Core.Common;

namespace Nirvana.Core.Configuration.Filters
{
    /// <summary>
    /// Passes an entry when no assemblies are configured, when the entry has no Assembly property,
    /// or when that property matches a configured name.
    /// </summary>
    [ConfigurationElementType(typeof (AssemblyFilterData))]
    public class AssemblyFilter : LogFilter
    {
        private readonly ICollection<string> _assemblyFilters;

        public AssemblyFilter(string name, ICollection<string> assemblyFilters)
            : base(name)
        {
            _assemblyFilters = assemblyFilters;
        }

        public ICollection<string> AssemblyFilters
        {
            get { return _assemblyFilters; }
        }

        public override bool Filter(LogEntry log)
        {
            // An empty list turns filtering off.
            bool isValid = _assemblyFilters.Count == 0;

            if (!isValid)
            {
                // Entries without the key, such as ones not written by a trace object, always
                // pass. A non-string value becomes null and passes only if null is in the list.
                isValid = !log.ExtendedProperties.ContainsKey(Tracing.AssemblyFilter) ||
                          ShouldLog(log.ExtendedProperties[Tracing.AssemblyFilter] as string);
            }

            return isValid;
        }

        /// <summary>
        /// Verify if a collection of assemblies should log on.
        /// </summary>
        /// <param name="assemblies">The collection of assemblies</param>
        /// <returns>True if any assembly in the collection should log on; otherwise, false.</returns>
        public bool ShouldLog(IEnumerable<string> assemblies)
        {
            var result = false;
            foreach (var assembly in assemblies)
            {
                // The list built by the assembler is a List<string>, so matching is case-sensitive
                // and ordinal.
                if (_assemblyFilters.Contains(assembly))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Verify if an assembly should log on.
        /// </summary>
        /// <param name="assembly">The assembly to verify</param>
        /// <returns>True if the assembly should log on; otherwise, false.</returns>
        public bool ShouldLog(string assembly)
        {
            return ShouldLog(new[] {assembly});
        }
    }

    /// <summary>
    /// The cast throws InvalidCastException if given data of another filter type. Entry names are
    /// copied in configuration order.
    /// </summary>
    public class AssemblyFilterAssembler : IAssembler<ILogFilter, LogFilterData>
    {
        #region IAssembler<ILogFilter,LogFilterDataI> Members

        /// <summary>
        /// Create a AssemblyFilter using the data defined in the configuration.
        /// </summary>
        /// <param name="context">The build context for the plugin.</param>
        /// <param name="objectConfiguration">The configuration data.</param>
        /// <param name="configurationSource">The configuration source.</param>
        /// <param name="reflectionCache">A reflection cache to speed up common reflection operations.</param>
        public ILogFilter Assemble(IBuilderContext context,
                                   LogFilterData objectConfiguration,
                                   IConfigurationSource configurationSource,
                                   ConfigurationReflectionCache reflectionCache)
        {
            var castedObjectConfiguration = (AssemblyFilterData) objectConfiguration;
            ICollection<string> items = new List<string>();
            foreach (AssemblyFilterEntry UserFilterEntry in castedObjectConfiguration.AssemblyFilters)
            {
                items.Add(UserFilterEntry.Name);
            }

            ILogFilter assemblyFilter = new AssemblyFilter(castedObjectConfiguration.Name, items);

            return assemblyFilter;
        }

        #endregion
    }

    /// <summary>
    /// The assembler attribute and the filter's ConfigurationElementType point at each other; both
    /// are needed for the filter to be built from configuration.
    /// </summary>
    [AssemblerAttribute(typeof (AssemblyFilterAssembler))]
    public class AssemblyFilterData : LogFilterData
    {
        /// <summary>
        /// This is the element name in configuration files; renaming it stops existing files from
        /// loading their assembly list.
        /// </summary>
        private const string _assemblyFiltersProperty = "assemblyFilters";

        public AssemblyFilterData()
        {
        }

        /// <summary>
        /// Default filter name "assembly".
        /// </summary>
        public AssemblyFilterData(NamedElementCollection<AssemblyFilterEntry> assemblyFilters)
            : this("assembly", assemblyFilters)
        {
        }

        public AssemblyFilterData(string name, NamedElementCollection<AssemblyFilterEntry> assemblyFilters)
            : base(name, typeof (AssemblyFilter))
        {
            AssemblyFilters = assemblyFilters;
        }

        [ConfigurationProperty(_assemblyFiltersProperty)]
        public NamedElementCollection<AssemblyFilterEntry> AssemblyFilters
        {
            get { return (NamedElementCollection<AssemblyFilterEntry>) base[_assemblyFiltersProperty]; }
            private set { base[_assemblyFiltersProperty] = value; }
        }
    }

    /// <summary>
    /// Represents a assembly filter configuration element.
    /// </summary>
    public class AssemblyFilterEntry : NamedConfigurationElement
    {
        public AssemblyFilterEntry()
        {
        }

        public AssemblyFilterEntry(string name)
            : base(name)
        {
        }
    }

    /// <summary>
    /// Same rules as AssemblyFilter, applied to the User property.
    /// </summary>
    [ConfigurationElementType(typeof (UserFilterData))]
    public class UserFilter : LogFilter
    {
        private readonly ICollection<string> _userFilters;

        public UserFilter(string name, ICollection<string> userFilters)
            : base(name)
        {
            _userFilters = userFilters;
        }

        public ICollection<string> UserFilters
        {
            get { return _userFilters; }
        }

        public override bool Filter(LogEntry log)
        {
            // An empty list turns filtering off.
            bool isValid = _userFilters.Count == 0;

            if (!isValid)
            {
                // Entries without the key pass. Trace entries always carry the key, with an empty
                // value when no user is known.
                isValid = !log.ExtendedProperties.ContainsKey(Tracing.UserFilter) ||
                          ShouldLog(log.ExtendedProperties[Tracing.UserFilter] as string);
            }

            return isValid;
        }

        /// <summary>
        /// Verify if a collection of users should log on.
        /// </summary>
        /// <param name="users">The collection of users</param>
        /// <returns>True if any user in the collection should log on; otherwise, false.</returns>
        public bool ShouldLog(IEnumerable<string> users)
        {
            var result = false;
            foreach (var user in users)
            {
                // Case-sensitive ordinal match, so user codes must be configured with exact
                // casing.
                if (_userFilters.Contains(user))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Verify if a user should log on.
        /// </summary>
        /// <param name="user">The user to verify</param>
        /// <returns>True if the user should log on; otherwise, false.</returns>
        public bool ShouldLog(string user)
        {
            return ShouldLog(new[] {user});
        }
    }

    public class UserFilterAssembler : IAssembler<ILogFilter, LogFilterData>
    {
        #region IAssembler<ILogFilter,LogFilterDataI> Members

        /// <summary>
        /// Create a UserFilter using the data defined in the configuration.
        /// </summary>
        /// <param name="context">The build context for the plugin.</param>
        /// <param name="objectConfiguration">The configuration data.</param>
        /// <param name="configurationSource">The configuration source.</param>
        /// <param name="reflectionCache">A reflection cache to speed up common reflection operations.</param>
        public ILogFilter Assemble(IBuilderContext context,
                                   LogFilterData objectConfiguration,
                                   IConfigurationSource configurationSource,
                                   ConfigurationReflectionCache reflectionCache)
        {
            var castedObjectConfiguration = (UserFilterData) objectConfiguration;
            ICollection<string> items = new List<string>();
            foreach (UserFilterEntry UserFilterEntry in castedObjectConfiguration.UserFilters)
            {
                items.Add(UserFilterEntry.Name);
            }

            ILogFilter userFilter = new UserFilter(castedObjectConfiguration.Name, items);

            return userFilter;
        }

        #endregion
    }

    [AssemblerAttribute(typeof (UserFilterAssembler))]
    public class UserFilterData : LogFilterData
    {
        /// <summary>
        /// This is the element name in configuration files; renaming it stops existing files from
        /// loading their user list.
        /// </summary>
        private const string _userFiltersProperty = "userFilters";

        public UserFilterData()
        {
        }

        /// <summary>
        /// Default filter name "User", capitalised, unlike "assembly" and "severity".
        /// </summary>
        public UserFilterData(NamedElementCollection<UserFilterEntry> userFilters)
            : this("User", userFilters)
        {
        }

        public UserFilterData(string name, NamedElementCollection<UserFilterEntry> userFilters)
            : base(name, typeof (UserFilter))
        {
            UserFilters = userFilters;
        }

        [ConfigurationProperty(_userFiltersProperty)]
        public NamedElementCollection<UserFilterEntry> UserFilters
        {
            get { return (NamedElementCollection<UserFilterEntry>) base[_userFiltersProperty]; }
            private set { base[_userFiltersProperty] = value; }
        }
    }

    /// <summary>
    /// Represents a user filter configuration element.
    /// </summary>
    public class UserFilterEntry : NamedConfigurationElement
    {
        public UserFilterEntry()
        {
        }

        public UserFilterEntry(string name)
            : base(name)
        {
        }
    }

    /// <summary>
    /// Each name is compared as text with LogEntry.LoggedSeverity.
    /// </summary>
    public class SeverityFilterEntry : NamedConfigurationElement
    {
        public SeverityFilterEntry()
        {
        }

        public SeverityFilterEntry(string name)
            : base(name)
        {
        }
    }

    public class SeverityFilterAssembler : IAssembler<ILogFilter, LogFilterData>
    {
        #region IAssembler<ILogFilter,SeverityFilterData> Members

        /// <summary>
        /// Create a SeverityFilter using the data defined in the configuration.
        /// </summary>
        /// <param name="context">The build context for the plugin.</param>
        /// <param name="objectConfiguration">The configuration data.</param>
        /// <param name="configurationSource">The configuration source.</param>
        /// <param name="reflectionCache">A reflection cache to speed up common reflection operations.</param>
        public ILogFilter Assemble(IBuilderContext context,
                                   LogFilterData objectConfiguration,
                                   IConfigurationSource configurationSource,
                                   ConfigurationReflectionCache reflectionCache)
        {
            // The cast throws InvalidCastException if given data of another filter type.
            var castedObjectConfiguration = (SeverityFilterData) objectConfiguration;
            ICollection<string> items = new List<string>();
            foreach (SeverityFilterEntry severityFilterEntry in castedObjectConfiguration.SeverityFilters)
            {
                items.Add(severityFilterEntry.Name);
            }

            ILogFilter severityFilter = new SeverityFilter(castedObjectConfiguration.Name, items);

            return severityFilter;
        }

        #endregion
    }

    [AssemblerAttribute(typeof (SeverityFilterAssembler))]
    public class SeverityFilterData : LogFilterData
    {
        /// <summary>
        /// This is the element name in configuration files; renaming it stops existing files from
        /// loading their severity list.
        /// </summary>
        private const string _severityFiltersProperty = "severityFilters";

        public SeverityFilterData()
        {
        }

        public SeverityFilterData(NamedElementCollection<SeverityFilterEntry> severityFilters)
            : this("severity", severityFilters)
        {
        }

        public SeverityFilterData(string name,
                                  NamedElementCollection<SeverityFilterEntry> severityFilters)
            : base(name, typeof (SeverityFilter))
        {
            SeverityFilters = severityFilters;
        }

        [ConfigurationProperty(_severityFiltersProperty)]
        public NamedElementCollection<SeverityFilterEntry> SeverityFilters
        {
            get { return (NamedElementCollection<SeverityFilterEntry>) base[_severityFiltersProperty]; }
            private set { base[_severityFiltersProperty] = value; }
        }
    }

    /// <summary>
    /// Unlike the assembly and user filters, an empty list here blocks every entry.
    /// </summary>
    [ConfigurationElementType(typeof (SeverityFilterData))]
    public class SeverityFilter : LogFilter
    {
        private readonly ICollection<string> _severityFilters;

        public SeverityFilter(string name, ICollection<string> severityFilters)
            : base(name)
        {
            _severityFilters = severityFilters;
        }

        #region Properties

        public ICollection<string> SeverityFilters
        {
            get { return _severityFilters; }
        }

        #endregion

        #region LogFilter Members

        public override bool Filter(LogEntry log)
        {
            // A null entry is checked as the text "False", so it passes only if that name is
            // configured.
            return ShouldLog(log == null ? bool.FalseString : log.LoggedSeverity);
        }

        #endregion

        #region Misc Methods

        /// <summary>
        /// Verify if a collection of severities should log on.
        /// </summary>
        /// <param name="severities">The collection of severities</param>
        /// <returns>True if any severity in the collection should log on; otherwise, false.</returns>
        public bool ShouldLog(IEnumerable<string> severities)
        {
            var result = false;
            foreach (var severity in severities)
            {
                // Case-sensitive match against the configured severity names.
                if (SeverityFilters.Contains(severity))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Verify if a severity should log on.
        /// </summary>
        /// <param name="severity">The severity to verify</param>
        /// <returns>True if the severity should log on; otherwise, false.</returns>
        public bool ShouldLog(string severity)
        {
            return ShouldLog(new[] {severity});
        }

        #endregion
    }
}
