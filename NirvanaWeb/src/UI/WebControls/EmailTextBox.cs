/*
 * Text box that adds an email-format validator as a child control when the base creates its
 * validators. On each later refresh it keeps that validator's group and error message in step with
 * the base.
 */
using System.Web.UI.WebControls;
using Nirvana.Core.Globalization;
using Nirvana.Web.Resources;

namespace Nirvana.Web.UI.WebControls
{
    public class EmailTextBox : TextBox
    {
        private EmailValidator _emailValidator;

        protected override void OnCreateValidators()
        {
            base.OnCreateValidators();

            // Email 规则格式验证
            _emailValidator = new EmailValidator
                {
                    ControlToValidate = DataControl.ID,
                    Text = !string.IsNullOrEmpty(InvalidErrorMessage)
                               ? InvalidErrorMessage
                               : "?",
                    Display = ValidatorDisplay.Dynamic,
                    SetFocusOnError = true
                };
            // Adding it as a child renders it beside the box. With no InvalidErrorMessage its
            // inline text is just "?", and the full ErrorMessage is set in
            // OnRefreshValidatorLabels.
            Controls.Add(_emailValidator);
        }

        protected override void OnRefreshValidationGroup(string validationGroup)
        {
            base.OnRefreshValidationGroup(validationGroup);

            // The field is still null if a refresh runs before OnCreateValidators has built the
            // validator.
            if (_emailValidator != null)
            {
                _emailValidator.ValidationGroup = validationGroup;
            }
        }

        protected override void OnRefreshValidatorLabels()
        {
            base.OnRefreshValidatorLabels();

            // Skipped in design mode. With no custom message and a caption of "Email", the result
            // is the IsNotValid resource formatted with "Email".
            if (_emailValidator != null && !DesignMode)
            {
                _emailValidator.ErrorMessage = string.IsNullOrEmpty(InvalidErrorMessage)
                                                   ? GlobalizationManager.Format(
                                                       Resources.Resources.IsNotValid,
                                                       GetCaption())
                                                   : InvalidErrorMessage;
            }
        }
    }
}
