/*
 * The base for numeric text boxes. It turns NumberFormat and DecimalDigits into a .NET format
 * string and passes it to the subclass's culture-aware ConvertDataToString overload. It also
 * offers CheckValidationDecimalDigits, which subclass parsers call to limit the digits after the
 * decimal separator. Each setter calls RefreshValueText so that the shown text is reformatted at
 * once.
 */
using System;
using System.ComponentModel;
using Nirvana.Core.Globalization;

namespace Nirvana.Windows.Forms.Controls
{
    public abstract class NumberTextBoxBase<T> : TypedTextBoxBase<T>
    {
        /// <summary>
        /// -1 means no fixed number of digits: "n" or "g" formatting is used instead.
        /// </summary>
        private int _decimalDigits = -1;
        /// <summary>
        /// A limit of 18 fractional digits; any negative value turns the check off.
        /// </summary>
        private int _validationDecimalDigits = 18;
        private NumberFormatStyle _numberFormat;

        protected abstract string ConvertDataToString(string format, T value);

        /// <summary>
        /// Examples: Formatted with 2 digits uses "n2", so 1234.5 shows with group separators and
        /// two decimals. Unformatted with 2 digits uses "#0.##", giving "1234.5". Unformatted with
        /// 0 digits uses "#0", which rounds to a whole number. Unformatted with -1 uses "g".
        /// </summary>
        protected override string ConvertDataToString(T value)
        {
            if (NumberFormat == NumberFormatStyle.Formatted)
            {
                if (DecimalDigits >= 0)
                {
                    return ConvertDataToString(GlobalizationManager.Format("n{0}", DecimalDigits), value);
                }

                return ConvertDataToString("n", value);
            }

            if (DecimalDigits >= 0)
            {
                // The capacity covers "#0." plus one '#' for each digit.
                System.Text.StringBuilder format = new System.Text.StringBuilder(DecimalDigits + 3);
                format.Append("#0");
                if (DecimalDigits > 0)
                {
                    format.Append('.');
                    format.Append('#', DecimalDigits);
                }

                return ConvertDataToString(format.ToString(), value);
            }

            return ConvertDataToString("g", value);
        }

        /// <summary>
        /// Counts characters after the last CurrencyDecimalSeparator of the current culture.
        /// Example: limit 2 with "12.345" gives 6-2-1=3, which is over 2, so it fails. A limit of 0
        /// rejects any separator; text with no separator always passes.
        /// </summary>
        protected bool CheckValidationDecimalDigits(string text)
        {
            if (ValidationDecimalDigits >= 0)
            {
                var decimalSeparatorIndex = text.LastIndexOf(GlobalizationManager.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);

                if (ValidationDecimalDigits == 0)
                {
                    return decimalSeparatorIndex < 0;
                }

                if (decimalSeparatorIndex < 0)
                {
                    return true;
                }

                return text.Length - decimalSeparatorIndex - 1 <= ValidationDecimalDigits;
            }

            return true;
        }

        [Category("Appearance")]
        [DefaultValue(NumberFormatStyle.Formatted)]
        public NumberFormatStyle NumberFormat
        {
            get { return _numberFormat; }
            set
            {
                _numberFormat = value;
                RefreshValueText();
            }
        }

        [Category("Appearance")]
        [DefaultValue(-1)]
        public int DecimalDigits
        {
            get { return _decimalDigits; }
            set
            {
                _decimalDigits = value;
                RefreshValueText();
            }
        }

        [Category("Validation")]
        [DefaultValue(18)]
        public int ValidationDecimalDigits
        {
            get { return _validationDecimalDigits; }
            set
            {
                _validationDecimalDigits = value;
                RefreshValueText();
            }
        }
    }
}
