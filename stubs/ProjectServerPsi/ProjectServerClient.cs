// Stand-in for the CSOM types of Microsoft.ProjectServer.Client (Project Server client object model) the project uses: a draft
// (checked-out) project with its team, and enterprise resources. They are snapshots of the in-memory Project Server
// (ProjectServerStore); WebServiceProjectServiceAgent writes a draft's changes back when it publishes and checks it in.
using System;
using System.Collections.Generic;

namespace Microsoft.ProjectServer.Client
{
    public class EnterpriseResource
    {
        public Guid Id { get; internal set; }
        public string Name { get; internal set; }
        public bool IsActive { get; internal set; }
    }

    public class ProjectResource
    {
        public Guid Id { get; internal set; }
        public string Name { get; set; }
    }

    public class DraftProject
    {
        public Guid Id { get; internal set; }
        public string Name { get; internal set; }
        public bool IsCheckedOut { get; internal set; }
        public List<ProjectResource> ProjectResources { get; } = new List<ProjectResource>();
    }
}
