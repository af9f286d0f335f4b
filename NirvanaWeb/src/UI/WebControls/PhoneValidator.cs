/*
 * Checks telephone numbers with the ValidatePhone client function and, on the server, the
 * IsTelephoneNumber extension.
 */
using System.Web.UI.WebControls;
using Nirvana.Common;

namespace Nirvana.Web.UI.WebControls
{
    public class PhoneValidator : CustomValidator
    {
        public PhoneValidator()
        {
            ClientValidationFunction = "ValidatePhone";
        }

        protected override bool OnServerValidate(string value)
        {
            return value.IsTelephoneNumber();
        }
    }
}
