/*
 * Validates mobile numbers with the ValidateMobilePhone client function and, on the server, the
 * IsMobilePhoneNumber string extension.
 */
using System.Web.UI.WebControls;
using Nirvana.Common;

namespace Nirvana.Web.UI.WebControls
{
    public class MobilePhoneValidator : CustomValidator
    {
        public MobilePhoneValidator()
        {
            ClientValidationFunction = "ValidateMobilePhone";
        }

        protected override bool OnServerValidate(string value)
        {
            return value.IsMobilePhoneNumber();
        }
    }
}
