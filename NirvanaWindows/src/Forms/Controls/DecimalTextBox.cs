/*
 * The decimal form of the numeric text box. Values are formatted with the thread's UI culture in
 * the designer and with GlobalizationManager.CurrentCulture at run time. Parsing first applies the
 * fractional-digit limit and then Decimal.TryParse with NumberStyles.Number. AddBinding binds Text
 * on both the read-only box and the data box.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using Nirvana.Core.Globalization;

namespace Nirvana.Windows.Forms.Controls
{
    public class DecimalTextBox : NumberTextBoxBase<decimal>
    {
        protected override string ConvertDataToString(string format, decimal value)
        {
            if (DesignMode)
            {
                // make sure we are using the actual culture since we are just a control! 
                return value.ToString(format, System.Threading.Thread.CurrentThread.CurrentUICulture);
            }
            return value.ToString(format, GlobalizationManager.CurrentCulture);
        }

        protected override bool TryParseDataFromString(string text, out decimal result)
        {
            if (!CheckValidationDecimalDigits(text))
            {
                // A rejected digit count reports failure with a zero result, just as a failed
                // TryParse does.
                result = 0;
                return false;
            }
            // NumberStyles.Number accepts a sign, group separators, a decimal point and
            // surrounding white space, but no currency symbol and no exponent.
            return Decimal.TryParse(text, System.Globalization.NumberStyles.Number, GlobalizationManager.CurrentCulture, out result);
        }

        protected override decimal DesignTimeDefaultValue
        {
            get
            {
                // A sample value shown only in the designer.
                return 3.14159265358979M;
            }
        }

        protected void AddBinding(Binding binding)
        {
            if (ReadOnlyControl.DataBindings[binding.PropertyName] == null)
            {
                // The read-only box receives a copy made by PropertyHelper.Clone, and the data box
                // gets the original, so each collection holds its own Binding object.
                ReadOnlyControl.DataBindings.Add(PropertyHelper.Clone(binding));
            }

            if (DataControl.DataBindings[binding.PropertyName] == null)
            {
                DataControl.DataBindings.Add(binding);
            }
        }

        public void AddBinding<T>(object bindingSource, Expression<Func<T, object>> expression)
        {
            // OnValidation writes the typed text to the source when the control validates, not on
            // each keystroke.
            AddBinding(new Binding("Text", bindingSource, PropertyHelper.Name(expression), true, DataSourceUpdateMode.OnValidation));
        }
    }
}
