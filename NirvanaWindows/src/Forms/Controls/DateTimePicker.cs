/*
 * Combines a WinForms date picker (DataControl) with a read-only text box. The picker's check box
 * stands for "no value": IsEmpty, HasValue and DataText all treat an unchecked box as empty.
 * Setting Required hides the check box, so a required picker always reports a value. AddBinding<T>
 * binds the read-only Text, shown in the culture's short date pattern, and the picker's Value to
 * the same source property. It can also bind Checked to a second property, so a nullable-style
 * flag can follow the date. WriteValue pushes only the Value binding back to the source.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using Nirvana.Core.Globalization;

namespace Nirvana.Windows.Forms.Controls
{
    public class DateTimePicker : ReadOnlyControlBase<ReadOnlyTextBox, System.Windows.Forms.DateTimePicker>
    {
        public DateTimePicker()
        {
            DataControl.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // Pickers start as optional; the Required setter turns the check box off again.
            DataControl.ShowCheckBox = true;
            // Re-raised below with this wrapper as the sender; nothing happens when there are no
            // subscribers.
            DataControl.ValueChanged += DataControl_ValueChanged;
            ReadOnlyControl.Padding = new Padding(0, 4, 0, 0);
        }

        protected override Size DefaultSize
        {
            get { return new Size(162, 20); }
        }

        [Category("PropertyChanged")]
        public event EventHandler ValueChanged;

        private void DataControl_ValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }

        public override bool IsEmpty
        {
            // With the check box hidden this is always false, whatever the date is.
            get { return DataControl.ShowCheckBox && !DataControl.Checked; }
        }

        public bool Checked
        {
            get { return DataControl.Checked; }
            set { DataControl.Checked = value; }
        }

        [Category("Data"),
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime Value
        {
            get { return DataControl.Value; }
            set { DataControl.Value = value; }
        }

        [Category("Data"),
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasValue
        {
            get { return !IsEmpty; }
        }

        [DefaultValue(System.Windows.Forms.DateTimePickerFormat.Short)]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public System.Windows.Forms.DateTimePickerFormat Format
        {
            get { return DataControl.Format; }
            set { DataControl.Format = value; }
        }

        public override bool Required
        {
            get
            {
                return base.Required;
            }
            set
            {
                // Base state is updated first; hiding the check box then makes IsEmpty false from
                // here on.
                base.Required = value;
                DataControl.ShowCheckBox = !value;
            }
        }

        protected override string DataText
        {
            get
            {
                // An unchecked optional picker shows an empty string; otherwise the base class
                // supplies the text.
                if (DataControl.ShowCheckBox && !DataControl.Checked)
                {
                    return String.Empty;
                }

                return base.DataText;
            }
            set
            {
                base.DataText = value;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(AutoCompleteMode.None)]
        public int SelectionLength
        {
            get
            {
                // Reads and writes the selection on the read-only text box, not on the picker.
                return ReadOnlyControl.SelectionLength;
            }
            set
            {
                ReadOnlyControl.SelectionLength = value;
            }
        }

        /// <summary>
        /// The first binding for each property name wins; duplicates are ignored, as they are in
        /// AddBinding.
        /// </summary>
        protected void AddReadOnlyBinding(Binding binding)
        {
            if (ReadOnlyControl.DataBindings[binding.PropertyName] == null)
            {
                ReadOnlyControl.DataBindings.Add(binding);
            }
        }

        protected void AddBinding(Binding binding)
        {
            if (DataControl.DataBindings[binding.PropertyName] == null)
            {
                DataControl.DataBindings.Add(binding);
            }
        }

        public void AddBinding<T>(
            BindingSource bindingSource, Expression<Func<T, object>> valueExpression)
        {
            // Without a checked expression, Checked is not bound and stays under user control.
            AddBinding(bindingSource, valueExpression, null);
        }

        public void AddBinding<T>
            (BindingSource bindingSource,
            Expression<Func<T, object>> valueExpression,
            Expression<Func<T, object>> checkedExpression)
        {
            string valueExpressionString = PropertyHelper.Name(valueExpression);

            // The read-only text uses the short date pattern of
            // GlobalizationManager.CurrentCulture and updates the source only on validation.
            AddReadOnlyBinding(new Binding(
                "Text",
                bindingSource,
				valueExpressionString,
				true,
				DataSourceUpdateMode.OnValidation,
				null,
				GlobalizationManager.CurrentCulture.DateTimeFormat.ShortDatePattern,
				GlobalizationManager.CurrentCulture));

            string name = PropertyHelper.Name(valueExpression);

            // The picker's Value updates the source on every property change.
            Binding valueBinding = new Binding(
				"Value",
				bindingSource,
                name,
				true,
				DataSourceUpdateMode.OnPropertyChanged,
				null,
				GlobalizationManager.CurrentCulture.DateTimeFormat.ShortDatePattern,
				GlobalizationManager.CurrentCulture);

            AddBinding(valueBinding);

            // Checked goes to its own source property, so the data object can keep "has a date"
            // separate from the date itself.
            if (checkedExpression != null)
            {
                string checkedExpressionString = 
                    PropertyHelper.Name(checkedExpression);
                Binding checkedBinding =
                    new Binding("Checked",
                                bindingSource,
                                checkedExpressionString, true,
		                        DataSourceUpdateMode.OnPropertyChanged, null,
		                        GlobalizationManager.CurrentCulture.DateTimeFormat.ShortDatePattern,
		                        GlobalizationManager.CurrentCulture);
                AddBinding(checkedBinding);
            }
        }

        public void WriteValue()
        {
            // Only the Value binding is written; a bound Checked flag is not pushed by this call.
            Binding b = DataControl.DataBindings["Value"];
            if (b != null)
            {
                b.WriteValue();
            }
        }

        public string ReadOnlyText
        {
            get
            {
                return ReadOnlyControl.Text;
            }
            set
            {
                ReadOnlyControl.Text = value;
            }
        }
    }
}
