using System.Windows.Forms;
using Nirvana.Core.Process;

namespace Nirvana.Windows.Forms
{
    /// <summary>
    /// Base class for forms that are part of a controller
    /// parent form should be at least a Masterpage
    /// </summary>
    public class ScenarioFormBase<TController, TModel> : FormBase
        where TController : ControllerBase
        where TModel : ModelBase
    {
        /// <summary>
        /// Adds no state; the type parameters only constrain the controller and model that derived
        /// forms use.
        /// </summary>
        public ScenarioFormBase()
        {
        }
    }
}
