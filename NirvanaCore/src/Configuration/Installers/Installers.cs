using System.ComponentModel;
using System.Configuration.Install;
using Nirvana.Core.Common;

namespace Nirvana.Core.Configuration.Installers
{
    /// <summary>
    /// Installer that registers the application's event sources.
    /// </summary>
    [RunInstaller(true)]
    public class EventSourceInstaller : Installer
    {
        /// <summary>
        /// Holds only an empty container, which is disposed with the installer.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public EventSourceInstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// After the base installation, the event sources are registered.
        /// </summary>
        /// <param name="stateSaver">The installation state.</param>
        public override void Install(System.Collections.IDictionary stateSaver)
        {
            // Installer tools run this because of RunInstaller(true). The base install finishes
            // before the event sources are registered.
            base.Install(stateSaver);
            Utils.RegisterEventSources();
        }

        /// <summary>
        /// When uninstalling the package, we remove the source as well
        /// </summary>
        /// <param name="savedState">The installation state.</param>
        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            // The base uninstall runs first; the event sources are removed afterwards.
            base.Uninstall(savedState);
            Utils.DeleteEventSources();
        }

        protected override void Dispose(bool disposing)
        {
            // components is null only if construction failed before InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }


    /// <summary>
    /// Installer that registers the application's performance counters.
    /// </summary>
    [RunInstaller(true)]
    public class CounterInstaller : Installer
    {
        private IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public CounterInstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// After the base installation, the performance counters are registered.
        /// </summary>
        /// <param name="stateSaver">The installation state.</param>
        public override void Install(System.Collections.IDictionary stateSaver)
        {
            base.Install(stateSaver);
            // Counters are registered after the base install completes.
            Monitoring.RegisterCounters();
        }

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            base.Uninstall(savedState);
            // Counters are removed after the base uninstall completes.
            Monitoring.UnregisterCounters();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
