/*
 * Requires a choice in a wrapped radio button list, in the browser through
 * ValidateRequiredRadioButtonList and on the server. The inner ListControl is found by
 * ControlToValidate, and its parent, the RadioButtonList wrapper, says whether index 0 is an added
 * empty item that does not count as a choice.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Nirvana.Web.UI.WebControls
{
    public class RadioButtonListRequiredValidator : CustomValidatorBase
    {
        public RadioButtonListRequiredValidator()
        {
            this.ClientValidationFunction = "ValidateRequiredRadioButtonList";
            // Lets server validation run when the posted value is empty.
            this.ValidateEmptyText = true;
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            this.RegisterExpandoAttribute("controltovalidate", this.GetControlRenderID(this.ControlToValidate));
            ListControl radioButtonList = (ListControl)this.Parent.FindControl(this.ControlToValidate);
            // Passes the wrapper's empty-item flag to the client function as "true" or "false".
            this.RegisterExpandoAttribute("addemptyitem", ((RadioButtonList)radioButtonList.Parent).AddEmptyItem ? "true" : "false");
        }

        protected override bool OnServerValidate(String value)
        {
            ListControl radioButtonList = (ListControl)this.Parent.FindControl(this.ControlToValidate);
            // Example: with the empty item, index 0 fails and index 1 passes; without it, no
            // selection (-1) fails.
            if(((RadioButtonList)radioButtonList.Parent).AddEmptyItem && radioButtonList.SelectedIndex == 0)
            {
                return false;
            }
            return radioButtonList.SelectedIndex > -1;
        }
    }
}
