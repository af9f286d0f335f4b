/*
 * Telephone-number text box built like the email and identity card boxes. When validators are
 * created it attaches a PhoneValidator to the inner data control. Whenever the base refreshes its
 * own validators, it applies the validation group and localized error message to that validator
 * again.
 */
using System.Web.UI.WebControls;
using Nirvana.Core.Globalization;
using Nirvana.Web.Resources;

namespace Nirvana.Web.UI.WebControls
{
    public class PhoneTextBox : TextBox
    {
        private PhoneValidator _phoneValidator;

        protected override void OnCreateValidators()
        {
            base.OnCreateValidators();

            // 电话格式验证
            _phoneValidator = new PhoneValidator
                {
                    ControlToValidate = DataControl.ID,
                    Text = !string.IsNullOrEmpty(InvalidErrorMessage)
                               ? InvalidErrorMessage
                               : "?",
                    Display = ValidatorDisplay.Dynamic,
                    SetFocusOnError = true
                };
            // Adding it as a child renders it with the box. Until a message is set, its inline
            // text is "?".
            Controls.Add(_phoneValidator);
        }

        protected override void OnRefreshValidationGroup(string validationGroup)
        {
            base.OnRefreshValidationGroup(validationGroup);

            // The field is null before OnCreateValidators has run.
            if (_phoneValidator != null)
            {
                _phoneValidator.ValidationGroup = validationGroup;
            }
        }

        protected override void OnRefreshValidatorLabels()
        {
            base.OnRefreshValidatorLabels();

            // Design mode leaves ErrorMessage unset. At run time an empty InvalidErrorMessage
            // falls back to the resource text with the control's caption.
            if (_phoneValidator != null && !DesignMode)
            {
                _phoneValidator.ErrorMessage = string.IsNullOrEmpty(InvalidErrorMessage)
                                                   ? GlobalizationManager.Format(
                                                       Resources.Resources.IsNotValid,
                                                       GetCaption())
                                                   : InvalidErrorMessage;
            }
        }
    }
}
