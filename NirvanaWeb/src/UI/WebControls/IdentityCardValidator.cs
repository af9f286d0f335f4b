/*
 * Checks identity card numbers with the ValidateIdentityCard client function and, on the server,
 * the IsIdentityCardNumber extension.
 */
using System.Web.UI.WebControls;
using Nirvana.Common;

namespace Nirvana.Web.UI.WebControls
{
    public class IdentityCardValidator : CustomValidator
    {
        public IdentityCardValidator()
        {
            ClientValidationFunction = "ValidateIdentityCard";
        }

        protected override bool OnServerValidate(string value)
        {
            return value.IsIdentityCardNumber();
        }
    }
}
