/*
 * Double-precision text box built like the decimal box. It formats and parses with the thread
 * culture in design mode and GlobalizationManager's culture at run time. It also fits the base's
 * range validator with Double type and twelve-digit bounds.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;
using Nirvana.Core.Globalization;
using Nirvana.Web.Resources;

namespace Nirvana.Web.UI.WebControls
{
    /// <summary>一个双精度型的文本框</summary>
    [ToolboxData("<{0}:DoubleTextBox runat=server></{0}:DoubleTextBox>")]
    [ValidationProperty("Value")]
    [DefaultProperty("Value")]
    public class DoubleTextBox : NumberTextBoxBase<double>
    {
        protected override string ConvertDataToString(string format, double value)
        {
            // Unlike the decimal box, non-breaking spaces in the output are left as they are.
            return value.ToString(format, DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture);
        }

        protected override bool TryParseDataFromString(string text, out double result)
        {
            // Returns false instead of throwing when the chosen culture cannot read the text, for
            // example text with a currency symbol or an exponent, which NumberStyles.Number
            // rejects.
            return double.TryParse(
                text,
                NumberStyles.Number,
                (DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture),
                out result);
        }

        protected override double DesignTimeDefaultValue
        {
            get { return Math.PI; }
        }

        protected override RangeValidator OnCreateRangeValidator()
        {
            var rv = base.OnCreateRangeValidator();
            // The base may return no validator, and in that case null is passed back unchanged.
            if (rv != null)
            {
                rv.Type = ValidationDataType.Double;

                // 最小值应为 <-1.79769313486232E+308，用这样一个数反而报错，这里取一只近似值
                rv.MinimumValue = "-999999999999";

                // 最大值应为 > 1.79769313486232E+308，用这样一个数反而报错，这里取一只近似值
                rv.MaximumValue = "999999999999";
            }

            return rv;
        }
    }
}
