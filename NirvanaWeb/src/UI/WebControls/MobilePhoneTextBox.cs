/*
 * Text box for mobile phone numbers, built on the same pattern as the other format boxes. A
 * MobilePhoneValidator is created as a child control against the data control. The group and
 * message refresh hooks update it after the base versions run.
 */
using System.Web.UI.WebControls;
using Nirvana.Core.Globalization;
using Nirvana.Web.Resources;

namespace Nirvana.Web.UI.WebControls
{
    public class MobilePhoneTextBox : TextBox
    {
        private MobilePhoneValidator _mobilePhoneValidator;

        protected override void OnCreateValidators()
        {
            base.OnCreateValidators();

            // The inline marker is "?" unless InvalidErrorMessage is set. SetFocusOnError moves
            // focus to the box when this check fails.
            _mobilePhoneValidator = new MobilePhoneValidator
            {
                ControlToValidate = DataControl.ID,
                Text = !string.IsNullOrEmpty(InvalidErrorMessage)
                           ? InvalidErrorMessage
                           : "?",
                Display = ValidatorDisplay.Dynamic,
                SetFocusOnError = true
            };
            Controls.Add(_mobilePhoneValidator);
        }

        protected override void OnRefreshValidationGroup(string validationGroup)
        {
            base.OnRefreshValidationGroup(validationGroup);

            // Guards refreshes that arrive before the validator exists.
            if (_mobilePhoneValidator != null)
            {
                _mobilePhoneValidator.ValidationGroup = validationGroup;
            }
        }

        protected override void OnRefreshValidatorLabels()
        {
            base.OnRefreshValidatorLabels();

            if (_mobilePhoneValidator != null && !DesignMode)
            {
                // Uses the custom text if it is set; otherwise IsNotValid formatted with
                // GetCaption().
                _mobilePhoneValidator.ErrorMessage = string.IsNullOrEmpty(InvalidErrorMessage)
                                                         ? GlobalizationManager.Format(
                                                             Resources.Resources.IsNotValid,
                                                             GetCaption())
                                                         : InvalidErrorMessage;
            }
        }
    }
}
