// Stand-in for Norvotor.Epm.Services.WebServiceProject.WebServiceProjectServiceAgent, the project's wrapper over Project Server's
// project services (CSOM): checks a published project out as a draft, reads the enterprise resources of its team and replaces
// the team members by the current enterprise resources (names as they are now), then publishes and checks the project in.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.ProjectServer.Client;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.LoggingBase;
using ProjectServerPsi;

namespace Norvotor.Epm.Services.WebServiceProject
{
    public class WebServiceProjectServiceAgent
    {
        private readonly ILogger _logger;
        private readonly ProjectServerStore _store;

        public WebServiceProjectServiceAgent(ILogger logger, string pwaUrl, string epmConfigPath)
        {
            _logger = logger;
            _store = ProjectServerStore.For(pwaUrl);
        }

        public DraftProject CheckOutProject(Guid projectUid)
        {
            lock (_store)
            {
                if (!_store.Projects.TryGetValue(projectUid, out var entry)) throw ProjectServerStore.Error("ProjectNotFound");
                if (entry.CheckedOut) throw ProjectServerStore.Error("CICOCheckedOutInOtherSession");
                entry.CheckedOut = true;
                var draft = new DraftProject { Id = projectUid, Name = entry.Name, IsCheckedOut = true };
                draft.ProjectResources.AddRange(entry.Team.Select(t => new ProjectResource { Id = t.Key, Name = t.Value }));
                return draft;
            }
        }

        public List<EnterpriseResource> ReadEnterpriseResources(DraftProject project)
        {
            lock (_store)
            {
                return project.ProjectResources
                    .Select(member => _store.Resources.Resources.FindByRES_UID(member.Id))
                    .Where(resource => resource != null)
                    .Select(resource => new EnterpriseResource { Id = resource.RES_UID, Name = resource.RES_NAME, IsActive = resource.RES_TYPE < 100 })
                    .ToList();
            }
        }

        public void ReplaceEnterpriseResources(DraftProject project, List<EnterpriseResource> resources)
        {
            lock (_store)
            {
                if (!project.IsCheckedOut || !_store.Projects.TryGetValue(project.Id, out var entry) || !entry.CheckedOut)
                    throw ProjectServerStore.Error("CICONotCheckedOut");
                try
                {
                    foreach (var resource in resources)
                    {
                        var member = project.ProjectResources.FirstOrDefault(m => m.Id == resource.Id);
                        if (member == null) continue;
                        if (!resource.IsActive)
                        {
                            _logger?.Write(ELoggingLevel.Warning, "Resource '{0} - {1}' was not updated in project '{2}' because it is not active", resource.Id, resource.Name, project.Name);
                            continue;
                        }
                        member.Name = resource.Name;
                    }
                    foreach (var member in project.ProjectResources) entry.Team[member.Id] = member.Name;
                    _logger?.Write(ELoggingLevel.Verbose, "Project '{0}' published with {1} team members", project.Name, entry.Team.Count);
                }
                finally
                {
                    entry.CheckedOut = false;
                    project.IsCheckedOut = false;
                }
            }
        }
    }
}
