namespace Nirvana.Web.UI.WebControls {
    using System;
    using System.ComponentModel;
    using System.Text;

    using Nirvana.Core.Globalization;

    /// <summary>
    /// Base class for controls which need to represent a numeric type in a text box. 
    /// Controls which represent integer and floating point types derive from this class.
    /// </summary>
    /// <typeparam name="T">An integer or floating point type.</typeparam>
    public abstract class NumberTextBoxBase<T> : TypedTextBoxBase<T> {

        #region ViewState Key Names

        /// <summary>
        /// View state helper class within generic NumberTextBoxBase
        /// </summary>
        private class ViewStateKey {
            public const string MaxLength = "MaxLength";
            public const string NumberOfLines = "NumberOfLines";
            public const string NumberFormat = "NumberFormat";
            public const string DecimalDigits = "DecimalDigits";
            public const string ValidationDecimalDigits = "ValidationDecimalDigits";
        }
        #endregion
        #region Abstract Methods
        /// <summary>
        /// Abstract Method, child is required to implement a version which contains the format as first argument
        /// Convert the numeric value to a string. 
        /// </summary>
        /// <param name="format">Extra format pattern</param>
        /// <param name="value">Value to convert</param>
        /// <returns>String representation of value</returns>
        protected abstract string ConvertDataToString(string format, T value);
        #endregion

        #region Base Class Overriding

        /// <summary>
        /// The TypedTextBoxBase requires implementation to convert data to a string since that class is generic
        /// because this abstract base class knows about the format/decimal information provided, then this class is 
        /// responsible for determining what to do about them in its current state
        /// 
        /// Convert the numeric value to a string. Floating point and integer values override this 
        /// method to provide the correct formatting.
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <returns>String representation of value</returns>
        protected override string ConvertDataToString(T value) {
            if (NumberFormat == NumberFormatStyle.Formatted) {
                // Use "n" format for formatted text because we have to format thousands 
                // separator especially in design time.
                if (DecimalDigits >= 0 && !DesignMode) {
                    // DecimalDigits 2 gives "n2", so 1234.5 renders as "1,234.50" with the current
                    // culture's separators. At design time the fixed count is skipped, and the
                    // culture's default decimals are used.
                    return ConvertDataToString(GlobalizationManager.Format("n{0}", DecimalDigits), value);
                }

                return ConvertDataToString("n", value);
            } else {
                if (DecimalDigits >= 0) {
                    // create a format like "#0.##" where there are DecimalDigits number 
                    // of #'s after the decimal point, 
                    var format = new StringBuilder(DecimalDigits + 3);
                    format.Append("#0");
                    if (DecimalDigits > 0) {
                        format.Append('.');
                        format.Append('#', DecimalDigits);
                    }

                    // The '#' placeholders drop trailing zeros, so with 3 digits 1234.5 becomes
                    // "1234.5". With 0 digits the format is just "#0" and the value is rounded to
                    // a whole number.
                    return ConvertDataToString(format.ToString(), value);
                } else {
                    // if decimalPlaces is -1 - use general format
                    return ConvertDataToString("g", value);
                }
            }
        }

        /// <summary>
        /// Applies the validation decimal digits to the range validator created by the base class.
        /// </summary>
        /// <returns>Range validator.</returns>
        protected override RangeValidator OnCreateRangeValidator()
        {
            var rv = base.OnCreateRangeValidator();
            // The base class may return no validator, in which case there is nothing to configure.
            if (rv != null)
            {
                rv.DecimalDigits = ValidationDecimalDigits;
            }

            return rv;
        }


        #endregion

        #region Public Properties
        /// <summary>
        /// Rendered numeric format
        /// </summary>
        [Category("Appearance"), DefaultValue(NumberFormatStyle.Formatted)]
        public NumberFormatStyle NumberFormat {
            get {
                // The fallback returned here must equal the DefaultValue attribute. Otherwise the
                // designer serializes or omits the property incorrectly.
                if (ViewState["NumberFormat"] == null) {
                    return NumberFormatStyle.Formatted;
                }
                return (NumberFormatStyle)ViewState["NumberFormat"];
            }
            set {
                ViewState["NumberFormat"] = value;
            }
        }

        /// <summary>
        /// Amount of decimal digits. If negative they are ignored.
        /// </summary>
        [Category("Appearance"), DefaultValue(-1)]
        public int DecimalDigits {
            get {
                if (ViewState["DecimalDigits"] == null) {
                    return -1;
                }
                // The view state entry is unboxed directly, so it must hold a boxed int.
                return (int)ViewState["DecimalDigits"];
            }
            set {
                ViewState["DecimalDigits"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum amount of decimal digits allowed for this control
        /// (for validation purposes).
        /// </summary>
        [Category("Validation"), DefaultValue(18)]
        public int ValidationDecimalDigits {
            get
            {
                if (ViewState["ValidationDecimalDigits"] == null)
                {
                    // This fallback must stay equal to DefaultValue(18) on the property.
                    return 18;
                }

                return (int)ViewState["ValidationDecimalDigits"];
            }
            set
            {
                ViewState["ValidationDecimalDigits"] = value;
            }
        }
        #endregion
    }
}
