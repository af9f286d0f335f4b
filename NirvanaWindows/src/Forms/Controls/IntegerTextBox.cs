/*
 * Provides an integer text box on TypedTextBoxBase<int> that formats and parses with
 * GlobalizationManager.CurrentCulture, using the thread's UI culture for formatting in the
 * designer. AddBinding binds Text on both the read-only control and the data control to one source
 * member.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Linq.Expressions;

using Nirvana.Core.View;
using Nirvana.Windows.Forms.Design;
using Nirvana.Windows.Forms.View;
using Nirvana.Core.Globalization;

using System.Threading;

namespace Nirvana.Windows.Forms.Controls
{
    public class IntegerTextBox : TypedTextBoxBase<int>
    {
        /// <summary>
        /// In design mode the thread's current UI culture is used instead of GlobalizationManager.
        /// </summary>
        protected override string ConvertDataToString(int value)
        {
            if (DesignMode)
                return value.ToString(Thread.CurrentThread.CurrentUICulture);
            else
                return value.ToString(GlobalizationManager.CurrentCulture);
        }

        protected override bool TryParseDataFromString(string text, out int result)
        {
            // NumberStyles.Integer allows surrounding white space and a leading sign but no group
            // separators, so "1,234" fails to parse. Parsing uses GlobalizationManager's culture
            // even in design mode.
            return int.TryParse(text, System.Globalization.NumberStyles.Integer, GlobalizationManager.CurrentCulture, out result);
        }

        protected override int DesignTimeDefaultValue
        {
            get { return 0; }
        }

        /// <summary>
        /// Each control gets a binding only when it has none yet for that property. ReadOnlyControl
        /// receives a clone because a single Binding object can belong to only one control.
        /// </summary>
        protected void AddBinding(Binding binding)
        {
            if (this.ReadOnlyControl.DataBindings[binding.PropertyName] == null)
                this.ReadOnlyControl.DataBindings.Add(PropertyHelper.Clone(binding));
            if (this.DataControl.DataBindings[binding.PropertyName] == null)
                this.DataControl.DataBindings.Add(binding);
        }
        public void AddBinding<T>(object bindingSource, Expression<Func<T, object>> expression)
        {
            // Binds Text to the member named by PropertyHelper.Name for the expression, with
            // formatting enabled, and writes back to the source when the control validates.
            this.AddBinding(new Binding("Text", bindingSource, PropertyHelper.Name(expression), true, DataSourceUpdateMode.OnValidation));
        }
    }
}
