using System;
using Microsoft.Office.Core;
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Addins.Ribbon;
using Norvotor.Epm.AddIns.Peregrine;
using Norvotor.Epm.Common;
using MSProject = Microsoft.Office.Interop.MSProject;

namespace Norvotor.Epm.Addins
{
    /// <summary>
    /// The add-in's connect class: MS Project creates it, calls Startup with its Application when it loads the add-in,
    /// asks it for the ribbon (CreateRibbonExtensibilityObject) and calls Shutdown when it closes.
    /// </summary>
    public class ThisAddIn : IDisposable
    {
        private NorvotorRibbon _ribbon;
        private PeregrineController _peregrine;
        private Btaw.Btaw _btaw;
        private Posum.Posum _posum;
        private Settings.Settings _settings;
        private AdminMessageHandler _adminMessages;

        public MSProject.Application Application { get; private set; }

        /// <summary>
        /// Creates the add-in's parts and wires MS Project's events to them.
        /// </summary>
        public void Startup(MSProject.Application application)
        {
            Application = application;
            // Set before the parts are created, since Posum and the ribbon reach the application
            // through EpmApplication.
            EpmApplication.Application = application;
            // MS Project's main window owns the add-in's windows; where it is not known (Mono), they have no owner
            var window = new EpmWindow();
            if (window.Handle != IntPtr.Zero)
                EpmApplication.EpmWindow = window;

            // A failure here is only logged and does not stop start-up.
            CleanEnterpriseGlobalTemplate();

            _btaw = new Btaw.Btaw(application);
            EpmApplication.Btaw = _btaw;
            _posum = new Posum.Posum(application);
            _settings = new Settings.Settings(application);
            // Created before the ribbon, which takes it over and disposes it.
            _peregrine = new PeregrineController(application);
            _ribbon = new NorvotorRibbon(_peregrine);
            application.ConnectionStatusChanged += _ribbon.OnConnectionStateChanged;
            // Admin messages wait for a window activation while the database is connected.
            application.WindowActivate += StartAdminMessages;
        }

        /// <summary>
        /// The administrators' broadcast messages are shown once a project of the server is open, then every quarter of an hour.
        /// </summary>
        private void StartAdminMessages(MSProject.Window activatedWindow)
        {
            // Stays subscribed until a connected activation creates the handler, then
            // unsubscribes, so only one handler is ever made.
            if (_adminMessages != null || !EpmApplication.DbConnected)
                return;

            _adminMessages = new AdminMessageHandler();
            Application.WindowActivate -= StartAdminMessages;
        }

        /// <summary>
        /// The ribbon the host builds from GetCustomUI and calls back.
        /// </summary>
        public IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return _ribbon;
        }

        /// <summary>
        /// Keeps the two newest copies of the enterprise global template of the active profile and deletes the older ones.
        /// </summary>
        private void CleanEnterpriseGlobalTemplate()
        {
            try
            {
                var template = new EntrepriseGlobalTemplate();
                template.GetVersions(Application.Profiles.ActiveProfile.Name);
                template.CleanOld();
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }

        public void Shutdown()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (_ribbon != null)
            {
                // Both removals depend on _ribbon, so a second Dispose skips them.
                Application.ConnectionStatusChanged -= _ribbon.OnConnectionStateChanged;
                Application.WindowActivate -= StartAdminMessages;
                _ribbon.Dispose();
                _ribbon = null;
            }

            if (_btaw != null) { _btaw.Dispose(); _btaw = null; }
            if (_posum != null) { _posum.Dispose(); _posum = null; }
            if (_settings != null) { _settings.Dispose(); _settings = null; }
            // Only dropped here: the ribbon already disposed the shared controller.
            _peregrine = null;
            _adminMessages = null;
        }
    }
}
