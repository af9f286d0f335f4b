/*
 * Decimal text box that formats and parses with the same culture in both directions and narrows
 * the base's range validator to fixed decimal bounds. In design mode the thread culture is used.
 * At run time GlobalizationManager.CurrentCulture is used.
 */
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;
using Nirvana.Core.Globalization;
using Nirvana.Web.Resources;

namespace Nirvana.Web.UI.WebControls
{
    /// <summary>一个数值文本框</summary>
    [ToolboxData("<{0}:DecimalTextBox runat=server></{0}:DecimalTextBox>")]
    [ValidationProperty("Value")]
    [DefaultProperty("Value")]
    public class DecimalTextBox : NumberTextBoxBase<decimal>
    {
        protected override string ConvertDataToString(string format, decimal value)
        {
            // Some cultures use a non-breaking space as the group separator, and it is written
            // here as an ordinary space.
            return value.ToString(format, DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture).Replace('\xA0', ' ');
        }

        protected override bool TryParseDataFromString(string text, out decimal result)
        {
            // NumberStyles.Number accepts a sign, a decimal point and group separators, but not
            // currency symbols or exponents, so such text returns false.
            return decimal.TryParse(
                text,
                NumberStyles.Number,
                (DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture),
                out result);
        }

        protected override decimal DesignTimeDefaultValue
        {
            get { return 3.14159265358979m; }
        }

        protected override RangeValidator OnCreateRangeValidator()
        {
            var rv = base.OnCreateRangeValidator();
            if (rv != null)
            {
                // Currency makes the validator compare values as the Currency data type instead of
                // Double.
                rv.Type = ValidationDataType.Currency;
                // The bounds are written as text with the same design-time or run-time culture
                // split that the box's own text uses.
                rv.MinimumValue = DesignMode
                                      ? string.Format(Thread.CurrentThread.CurrentCulture, "{0}", -79228162514264337593543950334m)
                                      : GlobalizationManager.StringOf(-79228162514264337593543950334m);
                rv.MaximumValue = DesignMode
                                      ? string.Format(Thread.CurrentThread.CurrentCulture, "{0}", 79228162514264337593543950334m)
                                      : GlobalizationManager.StringOf(79228162514264337593543950334m);
            }

            return rv;
        }
    }
}
