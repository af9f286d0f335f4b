/*
 * Specialises the typed base to use a ReadOnlyTextBox for display and a WinForms TextBox for
 * editing. The default size is 162x20 with margin 3,4,3,3. The editor's key events are forwarded
 * so that handlers attached to the composite see keystrokes. Alignment and autocomplete settings
 * pass through to the inner boxes. Selection length is set only on the display box, which lets
 * callers clear its selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Nirvana.Windows.Forms.Controls
{
    public abstract class TypedTextBoxBase<TDataType> : TypedControlBase<TDataType, ReadOnlyTextBox, System.Windows.Forms.TextBox>
    {
        /// <summary>
        /// The base constructor reads this through virtual dispatch, so with 162x20 the editor
        /// starts at 150x20 next to the 12-pixel glyph.
        /// </summary>
        protected override Size DefaultSize
        {
            get { return new Size(162, 20); }
        }

        protected override Padding DefaultMargin
        {
            get { return new Padding(3, 4, 3, 3); }
        }

        public TypedTextBoxBase()
        {
            // Moves the display text down 3 pixels.
            ReadOnlyControl.Padding = new Padding(0, 3, 0, 0);
            // The same event args object is passed on, so a handler on the composite that sets
            // Handled also affects the inner editor.
            DataControl.KeyPress += DataControl_KeyPress;
            DataControl.KeyDown += DataControl_KeyDown;
            DataControl.KeyUp += DataControl_KeyUp;
        }

        #region Other properties

        [DefaultValue(HorizontalAlignment.Left)]
        [Localizable(true)]
        [Category("Appearance")]
        public virtual HorizontalAlignment TextAlign
        {
            // Set on both children so text lines up the same way in both modes.
            get { return DataControl.TextAlign; }
            set
            {
                DataControl.TextAlign = value;
                ReadOnlyControl.TextAlign = value;
            }
        }

        [DefaultValue(AutoCompleteMode.None)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public AutoCompleteMode AutoCompleteMode
        {
            // Autocomplete matters only while typing, so these settings go to the editor alone.
            get { return DataControl.AutoCompleteMode; }
            set { DataControl.AutoCompleteMode = value; }
        }

        [Browsable(true)]
        [Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Localizable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public AutoCompleteStringCollection AutoCompleteCustomSource
        {
            get { return DataControl.AutoCompleteCustomSource; }
            set { DataControl.AutoCompleteCustomSource = value; }
        }

        [DefaultValue(AutoCompleteSource.None)]
        [TypeConverter(typeof(TextBoxAutoCompleteSourceConverter))]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public AutoCompleteSource AutoCompleteSource
        {
            get { return DataControl.AutoCompleteSource; }
            set { DataControl.AutoCompleteSource = value; }
        }

        [DefaultValue(AutoCompleteMode.None)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public int SelectionLength
        {
            // Acts on the display box, not the editor; setting 0 removes a selection shown in
            // read-only mode.
            get { return ReadOnlyControl.SelectionLength; }
            set { ReadOnlyControl.SelectionLength = value; }
        }
        #endregion

        private void DataControl_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        private void DataControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        private void DataControl_KeyUp(object sender, KeyEventArgs e)
        {
            OnKeyUp(e);
        }
    }
}
