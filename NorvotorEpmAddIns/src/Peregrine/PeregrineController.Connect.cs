using Norvotor.Epm.Addins.Common;
using MSProject = Microsoft.Office.Interop.MSProject;

namespace Norvotor.Epm.AddIns.Peregrine
{
    /// <summary>
    /// Service Center (Peregrine) import: loads the project's Peregrine settings and refreshes the imported objects when a
    /// project is opened; Show opens the import screen.
    /// </summary>
    public partial class PeregrineController
    {
        private readonly MSProject.Application _application;

        /// <summary>
        /// Binds to the add-in's own Project application.
        /// </summary>
        public PeregrineController()
            : this(EpmApplication.Application)
        {
        }

        public PeregrineController(MSProject.Application application)
        {
            _application = application;
            GeneralSetting = new Generalsettings();
            // The shared general settings are reloaded each time a controller is built.
            GeneralSetting.Load();
            _application.WindowActivate += OnWindowActivate;
        }

        private void OnWindowActivate(MSProject.Window activatedWindow)
        {
            MSProject.Project pj = _application.ActiveProject;
            // Each project is handled once per session. It is recorded before the connection
            // check, so a project first activated while disconnected is not opened later.
            if (pj == null || _bindedProjects.Contains(pj))
                return;

            _bindedProjects.Add(pj);
            if (EpmApplication.Connected)
                p_Open(pj);
        }

        public void Dispose()
        {
            _application.WindowActivate -= OnWindowActivate;
            _bindedProjects.Clear();
        }
    }
}
