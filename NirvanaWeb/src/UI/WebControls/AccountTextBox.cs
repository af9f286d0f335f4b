/*
 * Adds an account-number check to the string text box. The validator is created after the base
 * validators and added as a child control. It is then kept in step with the validation group and
 * error message each time the base refreshes them; both refresh hooks skip it while it is still
 * null. The XSS pattern is not applied here, because TextBox applies it only to its own exact
 * type.
 */
using System.Web.UI.WebControls;
using Nirvana.Core.Globalization;

namespace Nirvana.Web.UI.WebControls
{
    public class AccountTextBox : TextBox
    {
        private AccountValidator _accountNumberValidator;

        protected override void OnCreateValidators()
        {
            base.OnCreateValidators();

            // InvalidErrorMessage on TextBox always reads null, so the inline text is '?' and the
            // full message becomes IsNotValid with the caption.
            _accountNumberValidator = new AccountValidator
                                          {
                                              ControlToValidate = DataControl.ID,
                                              Text = !string.IsNullOrEmpty(InvalidErrorMessage) ? InvalidErrorMessage : "?",
                                              Display = ValidatorDisplay.Dynamic,
                                              SetFocusOnError = true
                                          };

            Controls.Add(_accountNumberValidator);
        }

        protected override void OnRefreshValidationGroup(string validationGroup)
        {
            base.OnRefreshValidationGroup(validationGroup);

            if (_accountNumberValidator != null)
                _accountNumberValidator.ValidationGroup = validationGroup;
        }

        protected override void OnRefreshValidatorLabels()
        {
            base.OnRefreshValidatorLabels();

            if (_accountNumberValidator != null && !this.DesignMode)
            {
                _accountNumberValidator.ErrorMessage = string.IsNullOrEmpty(this.InvalidErrorMessage) ?
                                                       GlobalizationManager.Format(Resources.Resources.IsNotValid, this.GetCaption()) :
                                                       this.InvalidErrorMessage;
            }
        }
    }
}
