/*
 * Text box for identity card numbers. When validators are created it adds an IdentityCardValidator
 * bound to the inner data control. On each refresh it copies the validation group and error
 * message onto that validator, after the base has handled its own.
 */
using System.Web.UI.WebControls;
using Nirvana.Core.Globalization;
using Nirvana.Web.Resources;

namespace Nirvana.Web.UI.WebControls
{
    public class IdentityCardTextBox : TextBox
    {
        private IdentityCardValidator _identityCardValidator;

        protected override void OnCreateValidators()
        {
            base.OnCreateValidators();

            // ControlToValidate reads DataControl.ID, so the data control must already exist here.
            // Dynamic display takes space only when the validator shows.
            _identityCardValidator = new IdentityCardValidator
            {
                ControlToValidate = DataControl.ID,
                Text = !string.IsNullOrEmpty(InvalidErrorMessage)
                           ? InvalidErrorMessage
                           : "?",
                Display = ValidatorDisplay.Dynamic,
                SetFocusOnError = true
            };
            Controls.Add(_identityCardValidator);
        }

        protected override void OnRefreshValidationGroup(string validationGroup)
        {
            base.OnRefreshValidationGroup(validationGroup);

            // The field stays null until OnCreateValidators runs, hence the check.
            if (_identityCardValidator != null)
            {
                _identityCardValidator.ValidationGroup = validationGroup;
            }
        }

        protected override void OnRefreshValidatorLabels()
        {
            base.OnRefreshValidatorLabels();

            // No message is built in design mode. Otherwise a custom InvalidErrorMessage takes
            // precedence over the formatted IsNotValid resource text.
            if (_identityCardValidator != null && !DesignMode)
            {
                _identityCardValidator.ErrorMessage = string.IsNullOrEmpty(InvalidErrorMessage)
                                                          ? GlobalizationManager.Format(
                                                              Resources.Resources.IsNotValid,
                                                              GetCaption())
                                                          : InvalidErrorMessage;
            }
        }
    }
}
