using Microsoft.Office.Interop.MSProject;

namespace Norvotor.Epm.Addins.Posum
{
    /// <summary>
    /// POSUM (Project Ownership Update Manager): on publish, makes the project owner the status manager of every task.
    /// </summary>
    public partial class Posum
    {
        private readonly Application _application;

        public Posum(Application application)
        {
            _application = application;
            // Every instance subscribes; without Dispose, a second instance makes each publish run
            // the handler twice.
            _application.ProjectBeforePublish += OnBeforePublish;
        }

        public void Dispose()
        {
            // Stops publishes reaching this instance.
            _application.ProjectBeforePublish -= OnBeforePublish;
        }
    }
}
