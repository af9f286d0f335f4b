/*
 * Combines a WinForms drop-down list (DataControl) with a read-only text box (ReadOnlyControl),
 * passing list properties and selection events through to the inner combo box. IsEmpty decides
 * whether there is a usable selection, and the result depends on whether a DataSource is set.
 * AddBinding<T> gets a property name from a lambda and binds one of two targets, chosen by
 * ReadOnly at the moment of the call: Text on the read-only box, or SelectedValue on the combo
 * box. Set ReadOnly before binding, because a binding added earlier stays on the control it was
 * first attached to. WriteValue later pushes the SelectedValue binding back to the source.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq.Expressions;
using System.Windows.Forms;
using Nirvana.Core.Globalization;

namespace Nirvana.Windows.Forms.Controls
{
    public class ComboBox : ReadOnlyControlBase<ReadOnlyTextBox, System.Windows.Forms.ComboBox>
    {
        public ComboBox()
        {
            // DropDownList stops free typing, so Text can only come from an item in the list.
            DataControl.DropDownStyle = ComboBoxStyle.DropDownList;
            // Both handlers re-raise the inner events so that subscribers receive this wrapper as
            // the sender rather than the inner combo box.
            DataControl.SelectedIndexChanged += this.DataControl_SelectedIndexChanged;
            DataControl.SelectedValueChanged += this.DataControl_SelectedValueChanged;
            // Gives the read-only text box a 4-pixel top padding.
            ReadOnlyControl.Padding = new Padding(0, 4, 0, 0);
        }

        [Category("PropertyChanged")]
        public event EventHandler SelectedValueChanged;

        /// <summary>
        /// When nobody has subscribed, the event field is null and nothing is raised.
        /// </summary>
        private void DataControl_SelectedValueChanged(object sender, EventArgs e)
        {
            if (SelectedValueChanged != null)
            {
                SelectedValueChanged(this, e);
            }
        }

        [Category("Behavior")]
        public event EventHandler SelectedIndexChanged;

        private void DataControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, e);
            }
        }

        /// <summary>
        /// Returns the inner collection itself, so changes go straight to the combo box; Content
        /// visibility lets the designer serialize the items one by one.
        /// </summary>
        [Localizable(true), Category("Data"), MergableProperty(false), Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public System.Windows.Forms.ComboBox.ObjectCollection Items
        {
            get
            {
                return DataControl.Items;
            }
        }

        protected override Size DefaultSize
        {
            // The width of 162 matches UICommon.DefaultNormalControlWidth.
            get { return new Size(162, 21); }
        }

        [AttributeProvider(typeof(IListSource)), RefreshProperties(RefreshProperties.Repaint), Category("Data"), DefaultValue((string)null)]
        public object DataSource
        {
            get
            {
                return DataControl.DataSource;
            }
            set
            {
                DataControl.DataSource = value;
            }
        }

        [DefaultValue(""), Category("Data"), Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        public string ValueMember
        {
            get
            {
                return DataControl.ValueMember;
            }
            set
            {
                DataControl.ValueMember = value;
            }
        }

        [DefaultValue(""), Category("Data"), Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor)), TypeConverter("System.Windows.Forms.Design.DataMemberFieldConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public string DisplayMember
        {
            get
            {
                return DataControl.DisplayMember;
            }
            set
            {
                DataControl.DisplayMember = value;
            }
        }

        /// <summary>
        /// Bindable, but hidden from the property grid and never serialized by the designer.
        /// </summary>
        [Bindable(true), Browsable(false), Category("Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue((string)null)]
        public object SelectedValue
        {
            get
            {
                return DataControl.SelectedValue;
            }
            set
            {
                DataControl.SelectedValue = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get
            {
                return DataControl.SelectedIndex;
            }
            set
            {
                DataControl.SelectedIndex = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), Bindable(true)]
        public object SelectedItem
        {
            get
            {
                return DataControl.SelectedItem;
            }
            set
            {
                DataControl.SelectedItem = value;
            }
        }

        [Category("Behavior"), DefaultValue(false)]
        public bool Sorted
        {
            get
            {
                return DataControl.Sorted;
            }
            set
            {
                DataControl.Sorted = value;
            }
        }

        /// <summary>
        /// With a DataSource, a string value is empty only when it has length 0, and a null or
        /// DBNull value is empty. Any other value type falls through to the item check. Example: no
        /// DataSource, items "" and "A", index 0 selected, Text "" gives true; selecting "A" gives
        /// false.
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                if (DataControl.DataSource != null)
                {
                    var value = DataControl.SelectedValue as string;
                    if (value != null)
                    {
                        return value.Length == 0;
                    }
                    else if (DataControl.SelectedValue == null || DataControl.SelectedValue == DBNull.Value)
                    {
                        return true;
                    }
                }
                // Also true when no item is selected (SelectedItem null), for instance when
                // SelectedIndex is -1.
                return (DataControl.SelectedItem == null
                    || (DataControl.SelectedIndex == 0
                        && string.IsNullOrEmpty(DataControl.Text)));
            }
        }

        /// <summary>
        /// Only the first binding for each property name is kept; later ones for the same property
        /// are silently ignored.
        /// </summary>
        protected void AddBinding(Binding binding)
        {
            if (ReadOnly)
            {
                if (ReadOnlyControl.DataBindings[binding.PropertyName] == null)
                {
                    ReadOnlyControl.DataBindings.Add(binding);
                }
            }
            else
            {
                if (DataControl.DataBindings[binding.PropertyName] == null)
                {
                    DataControl.DataBindings.Add(binding);
                }
            }
        }

        public void AddBinding<T>(
            BindingSource bindingSource, Expression<Func<T, object>> expression)
        {
            string expressionString = PropertyHelper.Name(expression);

            // Read-only mode shows the value as text; edit mode binds the selected key.
            string dataBindProperty = ReadOnly ? "Text" : "SelectedValue";

            // Formatting is enabled, and OnPropertyChanged writes to the source as soon as the
            // selection changes, not on validation.
            Binding readWriteBinding = new Binding(
                dataBindProperty, bindingSource, expressionString, true, DataSourceUpdateMode.OnPropertyChanged);

            readWriteBinding.Parse += BindingParse;
            readWriteBinding.Format += BindingFormat;
            AddBinding(readWriteBinding);
        }

        /// <summary>
        /// Turns every source value into its string form before the control receives it; a null
        /// source value becomes an empty string.
        /// </summary>
        private static void BindingFormat(object sender, ConvertEventArgs e)
        {
            e.Value = Convert.ToString(e.Value);
        }

        /// <summary>
        /// Guid targets never throw here. Empty input, a malformed string or an overflow all become
        /// Guid.Empty, so an unmatched selection saves Guid.Empty instead of raising an error.
        /// </summary>
        private static void BindingParse(object sender, ConvertEventArgs e)
        {
            if (e.DesiredType == typeof(Guid))
            {
                string guidString = Convert.ToString(e.Value);
                if (string.IsNullOrEmpty(guidString))
                {
                    e.Value = Guid.Empty;
                }
                else
                {
                    try
                    {
                        e.Value = new Guid(guidString);
                    }
                    catch (FormatException)
                    {
                        e.Value = Guid.Empty;
                    }
                    catch (OverflowException)
                    {
                        e.Value = Guid.Empty;
                    }
                }
            }
            // This is a separate if, but because DesiredType cannot be both Guid and string, at
            // most one branch changes the value.
            if (e.DesiredType == typeof(string))
            {
                e.Value = GlobalizationManager.StringOf(e.Value);
            }
        }

        /// <summary>
        /// Looks only for a SelectedValue binding on the combo box, so a binding made in read-only
        /// mode (Text on the read-only box) is not written by this call.
        /// </summary>
        public void WriteValue()
        {
            Binding b = DataControl.DataBindings["SelectedValue"];
            if (b != null)
            {
                b.WriteValue();
            }
        }
    }
}
