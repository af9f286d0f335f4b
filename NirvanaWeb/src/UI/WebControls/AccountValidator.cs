/*
 * A custom validator that checks account numbers on the server with IsAccountNumber and names
 * ValidateAccount as its client-side script function.
 */
using System.Web.UI.WebControls;
using Nirvana.Common;

namespace Nirvana.Web.UI.WebControls
{
    public class AccountValidator : CustomValidator
    {
        public AccountValidator()
        {
            ClientValidationFunction = "ValidateAccount";
        }

        protected override bool OnServerValidate(string value)
        {
            return value.IsAccountNumber();
        }
    }
}
