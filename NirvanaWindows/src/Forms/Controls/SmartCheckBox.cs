/*
 * A check box whose AddBinding<T> binds Checked to a property named by a lambda. Only the first
 * binding for each property name is kept.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace Nirvana.Windows.Forms.Controls
{
    public class SmartCheckBox : CheckBox
    {
        /// <summary> Adds a new binding. </summary>
        /// <param name="binding"> The binding. </param>
        protected void AddBinding(Binding binding)
        {
            if (DataBindings[binding.PropertyName] == null)
            {
                DataBindings.Add(binding);
            }
        }

        public void AddBinding<T>(BindingSource bindingSource, Expression<Func<T, object>> expression)
        {
            // No formatting flag is passed, so the binding uses the default update mode.
            AddBinding(new Binding("Checked", bindingSource, PropertyHelper.Name(expression)));
        }
    }
}
