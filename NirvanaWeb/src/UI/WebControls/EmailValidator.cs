/*
 * Email validator that uses the script function ValidateEmail on the client. On the server it
 * first rejects runs such as "..", "--" or mixed dash and underscore pairs, then applies a
 * pattern.
 */
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;

namespace Nirvana.Web.UI.WebControls
{
    public class EmailValidator : CustomValidator
    {
        public EmailValidator()
        {
            ClientValidationFunction = "ValidateEmail";
        }

        protected override bool OnServerValidate(string value)
        {
            // 如果有连续的圆点则不符合Email规则
            if (value.Contains(@".."))
            {
                return false;
            }

            if (value.Contains(@"--"))
            {
                return false;
            }

            if (value.Contains(@"-_"))
            {
                return false;
            }

            if (value.Contains(@"_-"))
            {
                return false;
            }

            if (value.Contains(@"-._"))
            {
                return false;
            }

            if (value.Contains(@"_.-"))
            {
                return false;
            }

            return Regex.Match(value,
                @"^[a-zA-Z0-9][\w\.\'-]*[\w\'-]@[a-zA-Z0-9][\w\.-]*[a-zA-Z0-9]\.[a-zA-Z][a-zA-Z\.]*[a-zA-Z]+$").Success;
        }
    }
}
