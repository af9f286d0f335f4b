using System.Collections.Generic;
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Addins.WSFacade;
using Microsoft.Office.Interop.MSProject;
using Norvotor.Epm.Entities.General;

namespace Norvotor.Epm.Addins.Settings
{
    /// <summary>
    /// Applies the corporate MS Project settings (configuration module MSProjectSettings) to each project when it is opened.
    /// </summary>
    public partial class Settings
    {
        public const string ConfigurationModule = "MSProjectSettings";

        private readonly Application _application;
        /// <summary>
        /// Projects already handled: each gets OnProjectOpen once, at the first activation of its
        /// window. Entries stay until Dispose.
        /// </summary>
        private readonly List<Project> _bindedProjects = new List<Project>();
        private bool _loadFromServer;

        /// <summary>
        /// The corporate settings are read from the server of the first project opened while connected.
        /// </summary>
        public Settings(Application application)
            : this(application, new ConfigurationDataTable())
        {
            _loadFromServer = true;
        }

        /// <summary>
        /// With a prepared table nothing is read from the server, since _loadFromServer stays
        /// false.
        /// </summary>
        internal Settings(Application application, ConfigurationDataTable settings)
        {
            _application = application;
            _settings = settings;
            _application.WindowActivate += OnWindowActivate;
        }

        private void OnWindowActivate(Window activatedWindow)
        {
            Project pj = _application.ActiveProject;
            if (pj == null || _bindedProjects.Contains(pj))
                return;

            _bindedProjects.Add(pj);
            // The server is read once, at the first new project seen while the database is
            // connected; projects handled before that get only the settings already in the table.
            if (_loadFromServer && EpmApplication.DbConnected)
            {
                _settings.Merge(GeneralFacade.GetConfigurationByModule(EpmApplication.InstanceUrl, ConfigurationModule));
                _loadFromServer = false;
            }
            OnProjectOpen(pj);
        }

        public void Dispose()
        {
            _application.WindowActivate -= OnWindowActivate;
            _bindedProjects.Clear();
        }
    }
}
