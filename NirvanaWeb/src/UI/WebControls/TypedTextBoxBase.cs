/*
 * Specialises the typed control with an ASP.NET TextBox as the data control and a Label as the
 * read-only control. The text lives in the TextBox and is mirrored into the Label, HTML-encoded
 * when HtmlEncodeLabel is set, both when ValueText is written and when the value changes.
 * ViewState-backed AutoPostBack, CausesValidation, ClientValidationFunction and RegularExpression
 * settings are copied onto the children when they are created and pushed again on change. A custom
 * validator and a regular-expression validator stay disabled until a function name or pattern is
 * supplied.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Nirvana.Core.Globalization;

namespace Nirvana.Web.UI.WebControls
{
    public abstract class TypedTextBoxBase<TDataType> : TypedControlBase<TDataType, System.Web.UI.WebControls.TextBox, Label>
    {
        /// <summary>
        /// Created in OnCreateValidators; the setters and refresh hooks skip them while they are
        /// null.
        /// </summary>
        private CustomValidator _customValidator;
        private RegularExpressionValidator _regularExpressionValidator;

        #region protected static overrides
        /// <summary>
        /// The same object as DataControl, typed as the ASP.NET TextBox.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox TextBoxControl
        {
            get { return this.DataControl; }
        }
        #endregion

        #region public visible properties
       [Category("Behavior"),
        DefaultValue(false),
        Themeable(false)]
        public virtual bool AutoPostBack
        {
            get { return ViewState[ViewStateKey.AutoPostBack] == null ? false : (bool)ViewState[ViewStateKey.AutoPostBack]; }
            set
            {
                // Builds the children first, so the new flag can be pushed straight onto the inner
                // text box.
                EnsureChildControls();
                ViewState[ViewStateKey.AutoPostBack] = value;
                if (TextBoxControl != null)
                    TextBoxControl.AutoPostBack = value;
            }
        }

        [Category("Behavior"), DefaultValue(""), Themeable(false)]
        public virtual string ClientValidationFunction
        {
            get { return ViewState[ViewStateKey.ClientValidationFunction] == null ? string.Empty : (string)ViewState[ViewStateKey.ClientValidationFunction]; }
            set
            {
                EnsureChildControls();
                ViewState[ViewStateKey.ClientValidationFunction] = value;
                // An empty function name disables the custom validator; any other name enables it
                // with that client function.
                if (_customValidator != null)
                {
                    _customValidator.ClientValidationFunction = value;
                    _customValidator.Enabled = !string.IsNullOrEmpty(value);
                }
            }
        }

        [Category("Behavior"),
        DefaultValue(""),
        Themeable(false)]
        public virtual string RegularExpression
        {
            get { return ViewState[ViewStateKey.RegularExpression] == null ? string.Empty : (string)ViewState[ViewStateKey.RegularExpression]; }
            set
            {
                EnsureChildControls();
                ViewState[ViewStateKey.RegularExpression] = value;
                if (_regularExpressionValidator != null)
                {
                    // An empty pattern disables the validator; a non-empty one enables it.
                    _regularExpressionValidator.ValidationExpression = value;
                    _regularExpressionValidator.Enabled = !string.IsNullOrEmpty(value);
                }
            }
        }

        [Category("Behavior"),
        DefaultValue(true),
        Themeable(false)]
        public virtual bool CausesValidation
        {
            // Unset means true. This setter does not build the children, so before creation only
            // ViewState changes, and CreateChildControls copies it later.
            get { return ViewState[ViewStateKey.CausesValidation] == null ? true : (bool)ViewState[ViewStateKey.CausesValidation]; }
            set
            {
                ViewState[ViewStateKey.CausesValidation] = value;
                if (TextBoxControl != null)
                    TextBoxControl.CausesValidation = value;
            }
        }
        #endregion

        #region protected overrides
        /// <summary>
        /// Puts the given text into the label without HTML encoding.
        /// </summary>
        protected override void UpdateReadOnlyControl(string text)
        {
            ReadOnlyControl.Text = text;
        }

        protected override void OnCreateValidators()
        {
            base.OnCreateValidators();
            // Both validators start disabled with no function or pattern; the matching setters
            // enable them. The inline text is the custom message or '?'.
            this._customValidator = new CustomValidator
                                        {
                                            ControlToValidate = DataControl.ID,
                                            Text = !string.IsNullOrEmpty(InvalidErrorMessage) ? InvalidErrorMessage : "?",
                                            Display = ValidatorDisplay.Dynamic,
                                            SetFocusOnError = true,
                                            Enabled = false
                                        };

            this._regularExpressionValidator = new RegularExpressionValidator
                                                   {
                                                       ControlToValidate = DataControl.ID,
                                                       Text = !string.IsNullOrEmpty(InvalidErrorMessage) ? InvalidErrorMessage : "?",
                                                       Display = ValidatorDisplay.Dynamic,
                                                       SetFocusOnError = true,
                                                       Enabled = false
                                                   };

            // Added after the base validators, so these follow the range validator among the
            // children.
            Controls.Add(_customValidator);
            Controls.Add(_regularExpressionValidator);
        }

        protected override void OnRefreshValidationGroup(string validationGroup)
        {
            base.OnRefreshValidationGroup(validationGroup);

            if (_customValidator != null)
                _customValidator.ValidationGroup = validationGroup;

            if (_regularExpressionValidator != null)
                _regularExpressionValidator.ValidationGroup = validationGroup;
        }

        protected override void OnRefreshValidatorLabels()
        {
            base.OnRefreshValidatorLabels();

            // Each validator's full message is the custom one, or IsNotValid formatted with the
            // caption; nothing is set in design mode.
            if (_customValidator != null && !this.DesignMode)
            {
                _customValidator.ErrorMessage = string.IsNullOrEmpty(this.InvalidErrorMessage) ?
                    (this.DesignMode ?
                        String.Format(Thread.CurrentThread.CurrentCulture, Resources.Resources.IsNotValid, this.GetCaption()) :
                        GlobalizationManager.Format(Resources.Resources.IsNotValid, this.GetCaption())) :
                    this.InvalidErrorMessage;
            }

            if (_regularExpressionValidator != null && !this.DesignMode)
            {
                _regularExpressionValidator.ErrorMessage = string.IsNullOrEmpty(this.InvalidErrorMessage) ?
                    (this.DesignMode ?
                        String.Format(Thread.CurrentThread.CurrentCulture, Resources.Resources.IsNotValid, this.GetCaption()) :
                        GlobalizationManager.Format(Resources.Resources.IsNotValid, this.GetCaption())) :
                    this.InvalidErrorMessage;
            }
        }
        #endregion

        #region protected override properties
        /// <summary>
        /// The TextBox text is the source of ValueText, and writing it also updates the label. With
        /// HtmlEncodeLabel on, '&lt;b&gt;' shows as '&amp;lt;b&amp;gt;' in the label while the text
        /// box keeps '&lt;b&gt;'.
        /// </summary>
        protected override string ValueText
        {
            get { return DataControl.Text; }
            set
            {
                ReadOnlyControl.Text = HtmlEncodeLabel ? HttpUtility.HtmlEncode(value) : value;
                DataControl.Text = value;
            }
        }
        #endregion

        #region protected override methods
        /// <summary>
        /// Copies the stored behaviour settings, which may have been set before the inner box
        /// existed, and adds a gray one-pixel solid border plus this control's tooltip and tab
        /// index.
        /// </summary>
        protected override void CreateChildControls()
        {
            base.CreateChildControls();

            // visual styling to provide a flat UI to look together with the ReadOnly control
            TextBoxControl.CausesValidation = CausesValidation;
            TextBoxControl.BorderColor = Color.Gray;
            TextBoxControl.BorderWidth = 1;
            TextBoxControl.BorderStyle = BorderStyle.Solid;
            TextBoxControl.AutoPostBack = AutoPostBack;
            TextBoxControl.ToolTip = ToolTip;
            TextBoxControl.TabIndex = TabIndex;

			// Hook up to text changed event
			TextBoxControl.TextChanged += TextBoxControl_TextChanged;
        }

		/// <summary>
		/// Typed text raises this control's value-changed path with this control as the sender, so
		/// the label follows the posted text.
		/// </summary>
		private void TextBoxControl_TextChanged(object sender, EventArgs e)
		{
			OnValueChanged(this, EventArgs.Empty);
		}

        protected override void OnValueChanged(object sender, EventArgs eventArgs)
        {
            // The label is refreshed before the base handler runs; TextBox relies on this order to
            // overwrite the label afterwards.
            if (ReadOnlyControl != null)
            {
                ReadOnlyControl.Text = HtmlEncodeLabel ? HttpUtility.HtmlEncode(ValueText) : ValueText;
            }

            base.OnValueChanged(sender, eventArgs);
        }
        #endregion

        #region ViewState key classes
        /// <summary>
        /// Keys for this class's settings in the ViewState bag it shares with TypedControlBase and
        /// TextBox.
        /// </summary>
        static class ViewStateKey
        {
            public const string AutoPostBack = "AutoPostBack";
            public const string CausesValidation = "CausesValidation";
            public const string ClientValidationFunction = "ClientValidationFunction";
            public const string RegularExpression = "RegularExpression";
        }
        #endregion
    }
}
