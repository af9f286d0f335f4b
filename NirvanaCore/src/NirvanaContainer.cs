/*
 * Wraps a Unity container as an IServiceLocator and keeps a static dictionary of named locators,
 * built once from the "unity" configuration section. The container named "Nirvana" is the parent,
 * and every other configured container becomes its child, so children inherit its registrations.
 * If the section or the "Nirvana" container is absent, the dictionary stays empty and Default
 * throws FrameworkException. The interface members forward directly to Unity's Resolve and
 * ResolveAll.
 */
namespace Nirvana.Core
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using CommonServiceLocator;
    using Unity;
    using Microsoft.Practices.Unity.Configuration;
    using Nirvana.Core.Common;

    public class NirvanaContainer : IServiceLocator
    {
        private IUnityContainer _container;
        private static readonly Dictionary<string, IServiceLocator> _serviceLocators;

        public NirvanaContainer(IUnityContainer unityContainer)
        {
            _container = unityContainer;
            // Runs Unity's build-up on this existing instance, typed as IServiceLocator, so the
            // container can apply configured injection to it.
            _container.BuildUp<IServiceLocator>(this);
        }

        /// <summary>
        /// The static constructor runs once, before the type is first used. An exception here, for
        /// example from bad configuration, leaves the type unusable.
        /// </summary>
        static NirvanaContainer()
        {
            _serviceLocators = new Dictionary<string, IServiceLocator>();

            var unitySection =
                (UnityConfigurationSection)ConfigurationManager.GetSection("unity");

            // Both checks are needed: without a section or a "Nirvana" entry, no locator is
            // registered at all.
            if (unitySection != null && unitySection.Containers["Nirvana"] != null)
            {
                IUnityContainer nirvanaContainer = new UnityContainer();
                unitySection.Containers["Nirvana"].Configure(nirvanaContainer);

                // "Nirvana" is added first; a later container with the same name would make
                // Dictionary.Add throw.
                _serviceLocators.Add("Nirvana", new NirvanaContainer(nirvanaContainer));

                foreach (UnityContainerElement containerElement in unitySection.Containers)
                {
                    // The loop enumerates every container, including the parent, so the parent is
                    // skipped by name.
                    if (containerElement.Name == "Nirvana") continue;
                    // As a child, this container falls back to the parent's registrations for
                    // anything it does not configure itself.
                    var container = nirvanaContainer.CreateChildContainer();
                    containerElement.Configure(container);

                    _serviceLocators.Add(containerElement.Name, new NirvanaContainer(container));
                }
            }
        }

        public static IServiceLocator Default
        {
            get
            {
                try
                {
                    return ServiceLocators["Nirvana"];
                }
                catch (KeyNotFoundException)
                {
                    // Turns the dictionary miss into the framework's own exception type.
                    throw new FrameworkException("No Nirvanacontainer configured");
                }
            }
        }

        public static Dictionary<string, IServiceLocator> ServiceLocators
        {
            // Returns the shared static dictionary itself, keyed by the container names in
            // configuration.
            get { return _serviceLocators; }
        }

        #region IServiceLocator Members

        IEnumerable<TService> IServiceLocator.GetAllInstances<TService>()
        {
            // Every locator member resolves directly on the wrapped container, with no caching of
            // its own.
            return _container.ResolveAll<TService>();
        }

        IEnumerable<object> IServiceLocator.GetAllInstances(Type serviceType)
        {
            return _container.ResolveAll(serviceType);
        }

        TService IServiceLocator.GetInstance<TService>(string key)
        {
            return _container.Resolve<TService>(key);
        }

        TService IServiceLocator.GetInstance<TService>()
        {
            return _container.Resolve<TService>();
        }

        object IServiceLocator.GetInstance(Type serviceType, string key)
        {
            return _container.Resolve(serviceType, key);
        }

        object IServiceLocator.GetInstance(Type serviceType)
        {
            return _container.Resolve(serviceType);
        }

        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        /// <returns>
        /// A service object of type <paramref name="serviceType"/>.
        /// -or-
        /// null if there is no service object of type <paramref name="serviceType"/>.
        /// </returns>
        /// <param name="serviceType">An object that specifies the type of service object to get.</param>
        object IServiceProvider.GetService(Type serviceType)
        {
            // Resolves exactly like GetInstance(Type).
            return _container.Resolve(serviceType);
        }

        #endregion
    }
}
