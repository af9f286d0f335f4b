using System.Collections.Generic;
using Norvotor.Epm.Addins.Common;
using Microsoft.Office.Interop.MSProject;

namespace Norvotor.Epm.Addins.Btaw
{
    /// <summary>
    /// BTAW guard: checks budget code and OBS changes on tasks, task and assignment deletes and saves of enterprise projects.
    /// </summary>
    public partial class Btaw
    {
        private readonly Application _application;

        /// <summary>
        /// Every handler added here must be removed in Dispose, which detaches the same six. An
        /// unmatched handler keeps firing after the guard is disposed.
        /// </summary>
        public Btaw(Application application)
        {
            _application = application;
            _bindedProjects = new List<Project>();

            _application.WindowActivate += OnWindowActivate;
            _application.ProjectBeforeSave2 += OnBeforeSave;
            _application.ProjectBeforeTaskChange2 += OnBeforeTaskChange;
            _application.ProjectBeforeTaskDelete2 += OnBeforeTaskDelete;
            _application.ProjectBeforeAssignmentChange2 += OnBeforeAssignmentChange2;
            _application.ProjectBeforeAssignmentDelete2 += OnBeforeAssignmentDelete;
        }

        /// <summary>
        /// A project is seen the first time its window is activated: that is when it was opened.
        /// </summary>
        private void OnWindowActivate(Window activatedWindow)
        {
            Project pj = _application.ActiveProject;
            // Projects are tracked by reference. OnProjectOpen runs once per project, and later
            // activations of the same window return here.
            if (pj == null || _bindedProjects.Contains(pj))
                return;

            _bindedProjects.Add(pj);
            // The cut-off and managed-periods dates are reloaded for each newly seen project, but
            // only while connected. Otherwise they keep earlier values, or DateTime.MinValue if
            // never loaded.
            if (EpmApplication.Connected)
                Initialize();
            OnProjectOpen(pj);
        }

        public void Dispose()
        {
            _application.WindowActivate -= OnWindowActivate;
            _application.ProjectBeforeSave2 -= OnBeforeSave;
            _application.ProjectBeforeTaskChange2 -= OnBeforeTaskChange;
            _application.ProjectBeforeTaskDelete2 -= OnBeforeTaskDelete;
            _application.ProjectBeforeAssignmentChange2 -= OnBeforeAssignmentChange2;
            _application.ProjectBeforeAssignmentDelete2 -= OnBeforeAssignmentDelete;
            _bindedProjects.Clear();
        }
    }
}
