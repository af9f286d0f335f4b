/*
 * Adds a typed Value on top of the two-child composite. Subclasses supply string conversion in
 * both directions and a design-time default. The getter parses the data control's text lazily and
 * caches the result together with the text it came from. The setter formats the value into both
 * children and raises ValueChanged. Text is blocked so callers must use Value. Validation extends
 * the base required check with a parse check.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nirvana.Core.Common;

namespace Nirvana.Windows.Forms.Controls
{
    [DefaultProperty("Value")]
    [DefaultBindingProperty("Value")]
    public abstract class TypedControlBase<TDataType, TReadOnlyControl, TDataControl> : ReadOnlyControlBase<TReadOnlyControl, TDataControl>
        where TReadOnlyControl : Control, new()
        where TDataControl : Control, new()
    {
        #region Data, text and text conversion

        protected abstract string ConvertDataToString(TDataType value);
        protected abstract bool TryParseDataFromString(string text, out TDataType result);
        protected abstract TDataType DesignTimeDefaultValue { get; }
        /// <summary>
        /// _dataAsString holds the text that _data was last parsed from or formatted into; when it
        /// differs from the data control's text, _data is out of date.
        /// </summary>
        private TDataType _data;
        private string _dataAsString;

        /// <summary>
        /// The getter returns an empty string and the setter throws. Obsolete with error true also
        /// rejects use at compile time.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the Value property", true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text { get { return string.Empty; } set { throw new InvalidOperationException("Use the Value property instead of the Text property"); } }

        [Category("Data")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TDataType Value
        {
            get
            {
                // Parses again only when the user has changed the text since the last parse or
                // format. A failed parse throws FormatException.
                if (_dataAsString != DataControl.Text)
                {
                    _dataAsString = DataControl.Text;
                    if (!TryParseDataFromString(_dataAsString, out _data))
                    {
                        throw new FormatException();
                    }
                }
                return _data;
            }
            // ValueChanged is raised on every assignment, even of an equal value. Text typed into
            // the data control does not raise it here.
            set
            {
                _data = value;
                RefreshValueText();
                OnValueChanged();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasValue
        {
            get
            {
                // Parses into a discard, so checking HasValue does not touch the cached value.
                return !IsEmpty && TryParseDataFromString(DataControl.Text, out _);
            }
        }

        [Category("PropertyChanged")]
        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Gives the designer a visible default instead of an empty type default.
            if (DesignMode)
            {
                Value = DesignTimeDefaultValue;
            }
        }

        #endregion

        #region Validation

        public override bool IsEmpty
        {
            // Text that is only whitespace counts as empty.
            get { return string.IsNullOrEmpty(DataControl.Text.Trim()); }
        }

        /// <summary>
        /// The parse check runs only after the required check passes and only on non-empty text, so
        /// an empty optional field is valid.
        /// </summary>
        public override bool IsValid(MessageContext messageContext, bool setFocusOnError)
        {
            var isValid = base.IsValid(messageContext, setFocusOnError);
            if (isValid && !IsEmpty)
            {
                if (!TryParseDataFromString(DataControl.Text, out _))
                {
                    SetValidationError(GlyphType.Invalid, messageContext, "FWK_FieldIsInvalid", setFocusOnError);
                    isValid = false;
                }
            }
            return isValid;
        }

        #endregion

        /// <summary>
        /// Updating _dataAsString last keeps the next Value read from parsing the freshly formatted
        /// text again.
        /// </summary>
        protected void RefreshValueText()
        {
            if (DataControl != null)
            {
                DataControl.Text = ConvertDataToString(_data);
                ReadOnlyControl.Text = DataControl.Text;
                _dataAsString = DataControl.Text;
            }
            else
            {
                _dataAsString = null;
            }
        }
    }
}
