using System.Web.UI;

namespace Nirvana.Web.UI.WebControls
{
    /// <summary>Naming rules shared by the list controls and their validators.</summary>
    internal static class ListControlUtil
    {
        /// <summary>Id of the required-field validator of a control (as the controls name it: id + "_req").</summary>
        internal static string BuildRequiredValidatorId(Control control)
        {
            // Must stay equal to the ID SecurableControlBase.OnCreateRequiredValidator gives its
            // validator.
            return control.ID + "_req";
        }
    }
}
