using System;
using System.Windows.Forms;
using CommonServiceLocator;
using Nirvana.Core;
using Nirvana.Core.Navigation;
using Nirvana.Core.Security;
using Nirvana.Core.State;
using Nirvana.Windows;
using Nirvana.Windows.Forms;
using Nirvana.Windows.Security;
using Unity;
using Unity.Lifetime;
using Application = System.Windows.Forms.Application;

namespace WindowsShell
{
    /// <summary>
    /// Starts the example: registers the Windows providers and the SmartNavigationProvider in the Nirvana container and
    /// runs the home scenario (app.config: Shell.Order).
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Register(new ShellForm());
            NavigationManager.Start();
        }

        /// <summary>The Nirvana container of the example: state, identity, authentication and navigation for a Windows shell.</summary>
        public static IServiceLocator Register(ISmartShell shell)
        {
            var unity = new UnityContainer();
            var locator = new NirvanaContainer(unity);
            NirvanaContainer.ServiceLocators["Nirvana"] = locator;
            unity.RegisterInstance<IServiceLocator>(locator);
            unity.RegisterInstance<IStateProvider>(new WindowsStateProvider());
            unity.RegisterType<IIdentityProvider, ShellIdentityProvider>(new ContainerControlledLifetimeManager());
            unity.RegisterType<IAuthenticationProvider, WindowsAuthenticationProvider>(new ContainerControlledLifetimeManager());
            unity.RegisterInstance(shell);
            unity.RegisterInstance(new SmartViewFactory { UIAssembly = typeof(Program).Assembly.GetName().Name });
            unity.RegisterType<INavigationProvider, SmartNavigationProvider>(new ContainerControlledLifetimeManager());
            return locator;
        }
    }
}
