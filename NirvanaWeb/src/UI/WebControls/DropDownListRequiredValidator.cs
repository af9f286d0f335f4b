/*
 * Requires a choice in a wrapped drop-down list, both in the browser through
 * ValidateRequiredDropDownList and on the server. The inner ListControl is found by
 * ControlToValidate, and its parent, the DropDownList wrapper, says whether index 0 is an added
 * empty item that does not count as a choice.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Nirvana.Web.UI.WebControls
{
    public class DropDownListRequiredValidator : CustomValidatorBase
    {
        public DropDownListRequiredValidator()
        {
            this.ClientValidationFunction = "ValidateRequiredDropDownList";
            // Lets server validation run even when the posted value is empty.
            this.ValidateEmptyText = true;
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            this.RegisterExpandoAttribute("controltovalidate", this.GetControlRenderID(this.ControlToValidate));
            ListControl dropDownList = (ListControl)this.Parent.FindControl(this.ControlToValidate);
            // The client function gets the same empty-item flag as the server check, as "true" or
            // "false".
            this.RegisterExpandoAttribute("addemptyitem", ((DropDownList)dropDownList.Parent).AddEmptyItem ? "true" : "false");
        }

        protected override bool OnServerValidate(String value)
        {
            ListControl dropDownList = (ListControl)this.Parent.FindControl(this.ControlToValidate);
            // Example: with the empty item, index 0 fails and index 2 passes; without it, -1 fails
            // and 0 passes.
            if(((DropDownList)dropDownList.Parent).AddEmptyItem && dropDownList.SelectedIndex == 0)
            {
                return false;
            }
            return dropDownList.SelectedIndex > -1;
        }
    }
}
