/*
 * Typed text box for Int32 values that formats and parses with the thread culture in the designer
 * and with GlobalizationManager.CurrentCulture at run time. It also sets any range validator the
 * base creates to integer type spanning the full int range.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;
using Nirvana.Core.Globalization;

namespace Nirvana.Web.UI.WebControls
{
	[ToolboxData("<{0}:IntegerTextBox runat=server></{0}:IntegerTextBox>")]
	[ValidationProperty("Value")]
	[DefaultProperty("Value")]
	public class IntegerTextBox : TypedTextBoxBase<int>
	{
		protected override string ConvertDataToString(int value)
		{
			IFormatProvider culture = this.DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture;
			string result = value.ToString(culture);
			return result;
		}

		protected override bool TryParseDataFromString(string text, out int result)
		{
			IFormatProvider culture = this.DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture;

			// NumberStyles.Integer allows surrounding whitespace and a leading sign but no group
			// separators or decimals, so "1,000" and "2.5" fail to parse.
			return int.TryParse(text, NumberStyles.Integer, culture, out result);
		}

		protected override int DesignTimeDefaultValue
		{
			get { return 0; }
		}

		protected override RangeValidator OnCreateRangeValidator()
		{
			RangeValidator validator = base.OnCreateRangeValidator();
			// The base may return null, in which case nothing is configured and null is passed on.
			if (validator != null)
			{
                validator.Type = ValidationDataType.Integer;
                validator.MinimumValue = this.DesignMode ? string.Format(Thread.CurrentThread.CurrentCulture, "{0}", int.MinValue) : GlobalizationManager.StringOf(int.MinValue);
                validator.MaximumValue = this.DesignMode ? string.Format(Thread.CurrentThread.CurrentCulture, "{0}", int.MaxValue) : GlobalizationManager.StringOf(int.MaxValue);
			}
			return validator;
		}
	}
}
