/*
 * Goes through every published project and, for each one, checks it out and replaces its
 * enterprise resources through the project web service agent. A failure on one project is logged
 * and counted, and the loop continues with the next project. At the end it logs totals and the
 * list of failed project names, and returns the failure count. The counters are instance fields
 * that Execute adds to without resetting them, so each instance is meant for one run.
 */
using Norvotor.Epm.Business.Utils;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.MassUpdateHrIds;
using Norvotor.Epm.Data.MassUpdateHrIds.MassUpdateHrIdsDataTableAdapters;
using Norvotor.Epm.Services.WebServiceProject;
using Microsoft.ProjectServer.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Norvotor.Epm.Business.UpdateMassHrIds
{
    internal class UpdateProjectPlansOperation : Operation
    {
        private Norvotor.Epm.Context.Context _context;
        private WebServiceProjectServiceAgent _projectService;

        /// <summary>
        /// Running totals for one run; _failedProjects collects names separated by semicolons for
        /// the closing log line.
        /// </summary>
        private decimal _succeeded = 0;
        private decimal _failed = 0;
        private String _failedProjects = String.Empty;

        public UpdateProjectPlansOperation(Norvotor.Epm.Context.Context context) : base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;
        }

        /// <summary>
        /// Returns only the failure count; successes appear in the log line only.
        /// </summary>
        public decimal Execute(bool performDetailedLogging, bool waitUntilPsiComplete)
        {
            _context.Logger.Write(ELoggingLevel.Verbose, "STARTING UPDATE PROJECT PLANS");

            // The service agent is created here, not in the constructor, so it uses the context's
            // logger and PWA URL at the time of the call.
            _projectService = new WebServiceProjectServiceAgent(_context.Logger, _context.InstancePwaUrl, _context.EpmConfigPath);

            var publishedProjectsAdapter = new Published_ProjectsTableAdapter(_context.InstanceUrl, _context.EpmConfigPath);
            MassUpdateHrIdsData.Published_ProjectsDataTable publishedProjects = publishedProjectsAdapter.GetData();

            foreach (MassUpdateHrIdsData.Published_ProjectsRow project in publishedProjects)
            {
                try
                {                    
                    LogUpdate(performDetailedLogging, project);

                    // The three steps share one checked-out draft; if any of them throws, the
                    // project counts as failed and the success counter is not increased.
                    DraftProject targetProject = _projectService.CheckOutProject(project.proj_uid);
                    List<EnterpriseResource> targetResources = _projectService.ReadEnterpriseResources(targetProject);
                    _projectService.ReplaceEnterpriseResources(targetProject, targetResources);
             
                    _succeeded++;
                }
                catch (Exception eX)
                {
                    LogError(project, eX);
                }
            }

            _context.Logger.Write(ELoggingLevel.Verbose, "END UPDATE PROJECT PLANS WITH {0} SUCCEEDED, {1} FAILED", _succeeded, _failed);
            if (_failed > 0)
            {
                _context.Logger.Write(ELoggingLevel.Verbose, "FAILED PROJECT PLANS: {0}", _failedProjects);
            }

            return _failed;
        }

        /// <summary>
        /// Select() returns a snapshot array, so rows deleted or added inside the loop do not
        /// change which rows are visited.
        /// </summary>
        private void ReplaceResourcesInProjectTeam(ProjectTeamDataSet projectTeam)
        {
            foreach (ProjectTeamDataSet.ProjectTeamRow projectTeamRow in projectTeam.ProjectTeam.Select())
            {
                // Rows with a type of 100 or above are reported as not active and left unchanged.
                if (projectTeamRow.RES_TYPE >= 100)
                {
                    _context.Logger.Write(ELoggingLevel.Warning,
                    "Resource '{0} - {1}' was not updated in project '{2}' because it is not active",
                    projectTeamRow.RES_UID, projectTeamRow.IsRES_NAMENull() ? String.Empty : projectTeamRow.RES_NAME, projectTeamRow.PROJ_UID);
                    continue;
                }

                if (!projectTeamRow.RES_IS_ENTERPRISE_RESOURCE)
                {
                    _context.Logger.Write(ELoggingLevel.Warning,
                        "Resource '{0} - {1}' was not updated in project '{2}' because it is not a enterprise resource",
                        projectTeamRow.RES_UID, projectTeamRow.IsRES_NAMENull() ? String.Empty : projectTeamRow.RES_NAME, projectTeamRow.PROJ_UID);
                    continue;
                }

                // The original row is deleted and a new row with the same RES_UID as NEW_RES_UID
                // is added, keeping the type when it is set.
                ProjectTeamDataSet.ProjectTeamRow newProjectTeam = projectTeam.ProjectTeam.NewProjectTeamRow();
                newProjectTeam.RES_UID = projectTeamRow.RES_UID;
                newProjectTeam.NEW_RES_UID = projectTeamRow.RES_UID;
                newProjectTeam.PROJ_UID = projectTeamRow.PROJ_UID;
                if (!projectTeamRow.IsRES_TYPENull()) { newProjectTeam.RES_TYPE = projectTeamRow.RES_TYPE; }
                projectTeamRow.Delete();            
                projectTeam.ProjectTeam.AddProjectTeamRow(newProjectTeam);
            }
        }

        private void LogError(MassUpdateHrIdsData.Published_ProjectsRow project, Exception eX)
        {
            // Increments the failure count and appends the project name before logging, so the
            // totals stay right even if logging throws.
            _failed++;
            _failedProjects += String.Format("{0};", GetProjectName(project));

            _context.Logger.Write(ELoggingLevel.Error, "UPDATING FAILED for project: {0}", GetProjectName(project));
            ExceptionToDorbenorLogger.LogException(eX, _context, ELoggingLevel.Error);
        }

        private void LogUpdate(bool performDetailedLogging, MassUpdateHrIdsData.Published_ProjectsRow project)
        {
            if (performDetailedLogging)
            {
                _context.Logger.Write(ELoggingLevel.Verbose, "UPDATING project: {0}", GetProjectName(project));
            }
        }

        private string GetProjectName(MassUpdateHrIdsData.Published_ProjectsRow project)
        {
            // Gives "name (uid)", or just the uid when the name is null.
            return project.Isproj_nameNull() ? project.proj_uid.ToString() : String.Format("{0} ({1})", project.proj_name, project.proj_uid);
        }
    }
}
