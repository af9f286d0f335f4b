/*
 * A composite input control that holds two child controls: a read-only display control and an
 * editable data control. A 12-pixel validation glyph sits at the right edge. The ReadOnly flag,
 * checked through Utils.IsControlReadOnly, decides which child is visible. The Required flag and
 * IsValid decide which glyph is drawn and which error messages go into a MessageContext. The
 * children are created in the constructor but joined to Controls only in OnCreateControl. OnResize
 * keeps both children filling the width to the left of the glyph. Leaving the data control runs
 * validation with a throwaway MessageContext, so the glyph updates without reporting any messages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nirvana.Core.Common;
using Nirvana.Core.View;

namespace Nirvana.Windows.Forms.Controls
{
    /// <summary>
    /// Both child types need a parameterless constructor because the base constructor creates them.
    /// </summary>
    public abstract class ReadOnlyControlBase<TReadOnlyControl, TDataControl> : ContainerControl, ISmartControl, ISecurableControl
        where TReadOnlyControl : Control, new()
        where TDataControl : Control, new()
    {
        private TReadOnlyControl _readOnlyControl;
        private TDataControl _dataControl;
        private GlyphControl _validationGlyph;
        private string _caption;

        #region ReadOnly/Required handling

        [Category("PropertyChanged")]
        public event EventHandler ReadOnlyChanged;

        [Category("PropertyChanged")]
        public event EventHandler RequiredChanged;

        /// <summary>
        /// Resets the glyph first so a Required change drops any earlier error mark, then forwards
        /// the original sender to subscribers.
        /// </summary>
        protected virtual void OnRequiredChanged(object sender, EventArgs e)
        {
            ClearValidationError();
            if (RequiredChanged != null)
            {
                RequiredChanged(sender, e);
            }
        }

        /// <summary>
        /// Recomputes the display mode through Utils.IsControlReadOnly instead of reading this
        /// control's own flag, and raises no event.
        /// </summary>
        public void OnParentReadOnlyChanged(object sender, EventArgs e)
        {
            SetReadOnlyMode();
        }

        public void OnParentRequiredChanged(object sender, EventArgs e)
        {
            ClearValidationError();
        }

        /// <summary>
        /// Unlike OnRequiredChanged, this passes this control as the sender, not the sender it
        /// received.
        /// </summary>
        protected virtual void OnReadOnlyChanged(object sender, EventArgs e)
        {
            SetReadOnlyMode();
            if (ReadOnlyChanged != null)
            {
                ReadOnlyChanged(this, new EventArgs());
            }
        }

        #endregion

        #region CTOR

        /// <summary>
        /// _readonly is still false here, so the data control and glyph start visible and the
        /// display child starts hidden. The data control is made 12 pixels narrower to leave room
        /// for the glyph; for a 162x20 default size it becomes 150x20.
        /// </summary>
        public ReadOnlyControlBase()
        {
            _readOnlyControl = new TReadOnlyControl();
            _readOnlyControl.Visible = _readonly;
            _readOnlyControl.Size = DefaultSize;
            _dataControl = new TDataControl();
            _dataControl.Visible = !_readonly;
            _dataControl.Size = new Size(DefaultSize.Width - 12, DefaultSize.Height);
            _dataControl.Leave += _dataControl_Leave;

            _validationGlyph = new GlyphControl();
            _validationGlyph.Location = new Point(Width - 12, 0);
            _validationGlyph.Size = new Size(12, Height);
            _validationGlyph.Visible = !_readonly;

            // Must come after both children exist, because the Font setter pushes the font to
            // them.
            Font = UICommon.DefaultFont;
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        #endregion

        #region OnCreateControl override which adds visible controls

        /// <summary>
        /// Both children stay in Controls for the control's whole life; switching modes only
        /// changes their Visible flags.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Controls.Add(_readOnlyControl);
            Controls.Add(_dataControl);
            Controls.Add(_validationGlyph);
        }

        #endregion

        #region OnResize override to force fill in the Data Control and Validation Glyph

        /// <summary>
        /// Both children fill the width minus the glyph, and the glyph is pinned to the right edge
        /// at full height. For example, a width of 200 with a 12-pixel glyph gives 188-pixel
        /// children and a glyph at x = 188.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ReadOnlyControl.Size = new Size(Width - ValidationGlyph.Width, Height);
            DataControl.Size = new Size(Width - ValidationGlyph.Width, Height);
            ValidationGlyph.Location = new Point(Width - ValidationGlyph.Width, ValidationGlyph.Top);
            ValidationGlyph.Height = Height;
        }

        #endregion

        #region Backing fields

        protected TReadOnlyControl ReadOnlyControl
        {
            get { return _readOnlyControl; }
            set { _readOnlyControl = value; }
        }

        protected TDataControl DataControl
        {
            get { return _dataControl; }
            set { _dataControl = value; }
        }

        protected GlyphControl ValidationGlyph
        {
            get { return _validationGlyph; }
            set { _validationGlyph = value; }
        }

        #endregion

        #region Validation

        [Localizable(true)]
        [Category("Validation")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(null)]
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract bool IsEmpty { get; }

        /// <summary>
        /// Falls back to the control Name when Caption is null or empty, so error messages always
        /// get a label.
        /// </summary>
        protected string GetCaption()
        {
            if (!string.IsNullOrEmpty(_caption))
            {
                return _caption;
            }
            return Name;
        }

        /// <summary>
        /// Passes the caption as the message argument. Focus moves only to the data control, and
        /// only when asked to.
        /// </summary>
        protected void SetValidationError(GlyphType glyphType, MessageContext messageContext, string errorCode, bool setFocusOnError)
        {
            ValidationGlyph.GlyphType = glyphType;
            messageContext.AddErrorMessage(errorCode, new object[] {GetCaption()});
            if (setFocusOnError)
            {
                DataControl.Focus();
            }
        }

        /// <summary>
        /// Clearing an error does not always blank the glyph: a required control goes back to its
        /// required marker.
        /// </summary>
        private void ClearValidationError()
        {
            if (Utils.IsControlRequired(this))
            {
                _validationGlyph.GlyphType = GlyphType.RequiredIndicator;
            }
            else
            {
                _validationGlyph.GlyphType = GlyphType.None;
            }
        }

        /// <summary>
        /// Virtual so subclasses can change what text the read-only view copies in SetReadOnlyMode.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected virtual string DataText
        {
            get { return DataControl.Text; }
            set { DataControl.Text = value; }
        }

        private void SetReadOnlyMode()
        {
            bool isReadOnly = Utils.IsControlReadOnly(this);
            if (isReadOnly)
            {
                // In the designer an empty read-only field shows "[Caption]" so it is still
                // visible on the design surface.
                if (DesignMode && string.IsNullOrEmpty(DataText))
                {
                    ReadOnlyControl.Text = "[" + GetCaption() + "]";
                }
                else
                {
                    ReadOnlyControl.Text = DataText;
                }
            }
            // The glyph is hidden along with the data control, so a read-only field shows neither
            // a required mark nor an error mark.
            ReadOnlyControl.Visible = isReadOnly;
            DataControl.Visible = !isReadOnly;
            _validationGlyph.Visible = !isReadOnly;
        }

        /// <summary>
        /// The base check fails only when the control is required and IsEmpty is true. Subclasses
        /// add format checks after this one. On success the glyph is reset.
        /// </summary>
        public virtual bool IsValid(MessageContext messageContext, bool setFocusOnError)
        {
            if (Utils.IsControlRequired(this) && IsEmpty)
            {
                SetValidationError(GlyphType.RequiredAndMissing, messageContext, "FWK_FieldIsRequired", setFocusOnError);
                return false;
            }

            ClearValidationError();
            return true;
        }

        #endregion

        #region Font

        [DefaultValue(typeof(Font), "Verdana; 8pt")]
        public override Font Font
        {
            get { return base.Font; }
            // Forwards the font to both children so switching modes doesn't change the font.
            set
            {
                base.Font = value;
                DataControl.Font = value;
                ReadOnlyControl.Font = value;
            }
        }

        #endregion

        #region Required/Optional

        private bool _required;

        [Category("Validation")]
        [DefaultValue(false)]
        public virtual bool Required
        {
            get { return _required; }
            set
            {
                // Setting the same value again raises nothing and does not reset the glyph.
                if (_required != value)
                {
                    _required = value;
                    OnRequiredChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region ReadOnly/Editable

        private bool _readonly;
        [DefaultValue(false)]
        [Category("Behavior")]
        public virtual bool ReadOnly
        {
            get { return _readonly; }
            set
            {
                // Setting the same value again does not rerun SetReadOnlyMode and raises no event.
                if (_readonly != value)
                {
                    _readonly = value;
                    OnReadOnlyChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Validates with a new MessageContext that is then discarded, so only the glyph changes.
        /// Focus is not forced back into the field.
        /// </summary>
        private void _dataControl_Leave(object sender, EventArgs e)
        {
            IsValid(new MessageContext(), false);
        }

        #endregion


    }
}
