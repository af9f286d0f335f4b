// Stand-in for Norvotor.Epm.Services.WebServiceQueueSystem.WebServiceQueueSystemServiceAgent, the project's wrapper over Project
// Server's PSI QueueSystem service. The in-memory Project Server runs every queued job synchronously, so a job that was
// submitted has completed by the time its caller waits for it.
using System;
using ProjectServerPsi;

namespace Norvotor.Epm.Services.WebServiceQueueSystem
{
    public class WebServiceQueueSystemServiceAgent
    {
        private readonly ProjectServerStore _store;

        public WebServiceQueueSystemServiceAgent(string pwaUrl, string epmConfigPath) { _store = ProjectServerStore.For(pwaUrl); }

        public void WaitForJobCompleted(Guid jobUid)
        {
            if (jobUid == Guid.Empty) throw ProjectServerStore.Error("QueueJobNotFound");
        }
    }
}
