/*
 * Edits one typed value (string, integer, double, currency or date) through an inner text box,
 * shows it in a label instead when read-only, and puts validators and, for dates, a popup calendar
 * in a side cell. Most properties are kept in view state with a field as fallback, and their
 * setters update child controls only after CreateChildControls has built them. Value is parsed
 * from the box lazily and cached together with the text it came from, so parsing reruns only after
 * that text changes. RecreateTypeSpecificControls rebuilds the side cell whenever the data type,
 * regex or custom validation switch changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Nirvana.Core.Globalization;
using Nirvana.Core.View;
using RJS.Web.WebControl;

namespace Nirvana.Web.UI.WebControls
{
	/// <summary>
	/// Summary description for TypedTextBox.
	/// </summary>
	[DefaultProperty("Value"), 
		ValidationProperty("ValidationValue"), 
		ToolboxData("<{0}:TypedTextBox runat=server></{0}:TypedTextBox>"), 
	]
	public class TypedTextBox : CompositeControl, ISecurableControl
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public TypedTextBox()
		{
		}

		/// <summary>
		/// Keys of the view state entries behind the properties. A getter reads its entry first and
		/// falls back to its field only when the entry is null, so a value set on one request
		/// survives postbacks. ValueText has no public property: it holds the text that the cached
		/// Value was last parsed from or formatted into, and the Value getter compares it with the
		/// box text.
		/// </summary>
		private static class ViewStateKey
		{
			public const string DataType = "DataType";
			public const string Value = "Value";
			public const string ValueText = "ValueText";
			public const string LabelText = "LabelText";
			public const string Name = "Name";
			public const string MaxLength = "MaxLength";
			public const string ReadOnly = "ReadOnly";
			public const string UseHtmlEncode = "UseHtmlEncode";
			public const string ValidationGroup = "ValidationGroup";
			public const string ErrorMessage = "ErrorMessage";
			public const string RangeMinimumValue = "RangeMinimumValue";
			public const string RangeMaximumValue = "RangeMaximumValue";
			public const string RegexValidationExpression = "RegexValidationExpression";
			public const string CustomValidation = "CustomValidation";
			public const string CustomValidationClientFunction = "CustomValidationClientFunction";
			public const string Required = "Required";
			public const string NumberOfLines = "NumberOfLines";
			public const string AutoPostBack = "AutoPostBack";
			public const string CausesValidation = "CausesValidation";
			public const string DecimalDigits = "DecimalDigits";
			public const string ToolTip = "ToolTip";
			public const string ValidateEmptyText = "ValidateEmptyText";
			public const string TabIndex = "TabIndex";
		}

		/// <summary>
		/// These stay null until CreateChildControls runs, so every setter checks before touching
		/// them and otherwise only records the value in view state.
		/// </summary>
		private Label                       _headerLabel;
		private System.Web.UI.WebControls.TextBox                     _textBox;
		private Label                       _readOnlyLabel;
		private HtmlTableRow                _labelTextRow;
		private HtmlTableCell               _typeSpecificControlsCell;
		private RangeValidator              _rangeValidator;
		private RequiredFieldValidator      _requiredValidator;
		private RegularExpressionValidator  _regularExpressionValidator;
		private CustomValidator             _customValidator;
		private PopCalendar                 _popCalendar;

		/// <summary>
		/// Fallback fields. A getter overwrites its field from view state whenever the entry
		/// exists, and the initializers below are the defaults used before any setter runs.
		/// </summary>
		private ValidationDataType _datatype;
		private bool    _readonly;
		private string  _rangeMinValue;
		private string  _rangeMaxValue;
		private bool    _customValidation;
		private bool    _validateEmptyText;
		private bool    _required;
		private bool    _autoPostBack;

		private string  _labelText = string.Empty;
		private string  _name = string.Empty;
		private int     _maxLength = 50;
		private bool    _htmlEncode = true;
		private string  _validationGroup = string.Empty;
		private string  _errorMessage = string.Empty;
		private string  _regexValidationExpression = string.Empty;
		private string  _customValidationClientFunction = string.Empty;
		private int		_numberOfLines = 1;
		private bool	_causesValidation = true;
		/// <summary>
		/// -1 means no fixed digit count: numbers are then formatted with "g", and the range
		/// validator is given 18 digits.
		/// </summary>
		private int		_decimalDigits = -1;
		private string	_toolTip = string.Empty;

		#region Events
		/// <summary>
		/// Raised through _customValidator_ServerValidate, so handlers run only while
		/// CustomValidation is true, because only then is a CustomValidator built and wired to it.
		/// </summary>
		private System.Web.UI.WebControls.ServerValidateEventHandler ServerValidateEventHandler;
		[Category("Validation")]
		public event System.Web.UI.WebControls.ServerValidateEventHandler ServerValidate
		{
			add{ServerValidateEventHandler += value;}
			remove{ServerValidateEventHandler -= value;}
		}

		/// <summary>
		/// Raised from the inner text box's TextChanged with this control as the sender, so
		/// subscribers never see the child box.
		/// </summary>
		private event EventHandler ValueChangedHandler;
		[Category("Action")]
		public event EventHandler ValueChanged 
		{
			add{ValueChangedHandler += value;} 
			remove{ValueChangedHandler -= value;} 
		}
		#endregion

		#region Overrides
		/// <summary>
		/// On a postback carrying date text, that text is parsed into Value, and the Value setter
		/// reformats it and stores the result as ValueText. The box is then set back to that
		/// normalized text: with a short date pattern of M/d/yyyy, a posted single-digit month or
		/// day comes back padded to MM/dd/yyyy. Unparsable text throws FormatException, which is
		/// swallowed here, so the raw text stays in the box for the validators to flag.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (this._textBox != null)
			{
				if (!string.IsNullOrEmpty(this._textBox.Text))
				{
					if (this.DataType == ValidationDataType.Date)
					{
						try
						{
							this.Value = this.ConvertToResultType(this._textBox.Text);
							this._textBox.Text = (string)this.ViewState[ViewStateKey.ValueText];
						}
						catch (FormatException) { }
					}
				}
			}
		}

		/// <summary>
		/// base.TabIndex is zeroed only while rendering, and WebControl writes no tabindex
		/// attribute for 0, so the wrapping element carries none. The inner text box keeps the
		/// index that the TabIndex property gave it. The finally block restores the value even if
		/// rendering throws.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			short i = base.TabIndex;

			try
			{
				//For render, set to zero.
				base.TabIndex = 0;
				base.Render(writer);
			}
			finally
			{
				//return to original value.
				base.TabIndex = i;
			}
		} 
		#endregion

		#region Properties

		[DefaultValue(ValidationDataType.String)]
		[Category("Behavior")]
		[Description("Which datatype is required")]
		public ValidationDataType DataType
		{
			get
			{
				if (this.ViewState[ViewStateKey.DataType] != null)
				{
					_datatype = (ValidationDataType)this.ViewState[ViewStateKey.DataType];
				}

				return _datatype;
			}
			set
			{
				// Once the child controls exist, a change of type reconverts the current Value to
				// the new type and then rebuilds the validators and calendar, which depend on the
				// type. A value that Convert cannot turn into the new type makes this setter
				// throw.
				_datatype = value;
				this.ViewState[ViewStateKey.DataType] = _datatype;

				if (this._textBox != null)
				{
					this.Value = ConvertToResultType(this.Value);

					RecreateTypeSpecificControls();
				}
			}
		}

		[Description("Label text")]
		[Category("Appearance"), DefaultValue(""), Localizable(true)]
		public string LabelText
		{
			get
			{
				if (this.ViewState[ViewStateKey.LabelText] != null)
				{
					_labelText = (string)this.ViewState[ViewStateKey.LabelText];
				}

				return _labelText;
			}
			set
			{
				// The header row is hidden for null or empty text, so no blank row renders above
				// the box.
				_labelText = value;
				this.ViewState[ViewStateKey.LabelText] = _labelText;


				if (_labelTextRow != null)
				{
					_headerLabel.Text = _labelText;
					_labelTextRow.Visible = !string.IsNullOrEmpty(_labelText);
				}
			}
		}

		[Category("Appearance"), DefaultValue(""), Localizable(true), Description("Control name, defaults to the label text")]
		public string Name
		{
			get
			{
				if (this.ViewState[ViewStateKey.Name] != null)
				{
					this._name = (string)this.ViewState[ViewStateKey.Name];
				}

				return this._name;
			}
			set
			{
				// The name is inserted into the generated validator messages; when it is empty,
				// RefreshValidatorLabels uses LabelText instead.
				this._name = value;
				this.ViewState[ViewStateKey.Name] = this._name;

				RefreshValidatorLabels();
			}
		}

		[Category("Behavior"), DefaultValue(50), Description("Max length for the text")]
		public int MaxLength
		{
			get
			{
				if (this.ViewState[ViewStateKey.MaxLength] != null)
				{
					this._maxLength = (int)this.ViewState[ViewStateKey.MaxLength];
				}

				return this._maxLength;
			}
			set
			{
				// The field is set before EnforceMaxLengthPropertyForTextBox runs because that
				// method reads _maxLength rather than the property. A multi-line box renders as a
				// textarea, which the MaxLength attribute does not limit, so that method adds
				// client script handlers instead.
				this._maxLength = value;
				this.ViewState[ViewStateKey.MaxLength] = this._maxLength;

				if (this._textBox != null)
				{
					this._textBox.MaxLength = value;

					this.EnforceMaxLengthPropertyForTextBox();
				}

			}
		}

		[Category("Behavior"), DefaultValue(false)]
		public bool ReadOnly
		{
			get
			{
				if (this.ViewState[ViewStateKey.ReadOnly] != null)
				{
					this._readonly = (bool)this.ViewState[ViewStateKey.ReadOnly];
				}

				return this._readonly;
			}
			set
			{
				// On a switch, if the box text differs from the last formatted text and the
				// control is becoming read-only, the typed text is parsed, shown in the label and
				// stored as Value, so edits made before the switch are kept. Text that cannot be
				// parsed throws from here. A switch back to editable does no conversion.
				this._readonly = value;
				this.ViewState[ViewStateKey.ReadOnly] = this._readonly;

				if (this._textBox != null)
				{
					string s = (string)this.ViewState[ViewStateKey.ValueText];

					if (s != this._textBox.Text)
					{
						if (this._readonly)
						{
							object o = this.ConvertToResultType(this._textBox.Text);

							this.SetReadOnlyLabelText(o);

							this.ViewState[ViewStateKey.Value] = o;
						}
					}

					if (this._popCalendar != null)
					{
						// When read-only, the calendar gets an empty target instead of the text
						// box ID.
						this._popCalendar.Control = (this._readonly ? string.Empty : this._textBox.ID);
					}

					this._readOnlyLabel.Visible = this._readonly;
					this._textBox.Visible       = !this._readonly;

					ChangeTypeSpecificControlVisibility(!this._readonly);
				}
			}
		}

		[Category("Behavior"), DefaultValue(true)]
		public bool UseHtmlEncode
		{
			get
			{
				if (this.ViewState[ViewStateKey.UseHtmlEncode] != null)
				{
					this._htmlEncode = (bool)this.ViewState[ViewStateKey.UseHtmlEncode];
				}

				return this._htmlEncode;
			}
			set
			{
				// Takes effect only in SetReadOnlyLabelText, so only the label output is encoded
				// and the text box text is left as is.
				this._htmlEncode = value;
				this.ViewState[ViewStateKey.UseHtmlEncode] = this._htmlEncode;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Data"), Browsable(false)]
		public object Value
		{
			get
			{
				// In read-only mode, the cached view state value is returned without looking at
				// the box.
				if (!this.ReadOnly)
				{
					if (this._textBox != null)
					{
						string s = (string)this.ViewState[ViewStateKey.ValueText];

						// The box text is reparsed only when it differs from ValueText, so
						// repeated reads cost nothing, and a value set in code is returned
						// unchanged until the user edits it. Whitespace-only text gives null for
						// non-string types. Text that cannot be parsed throws FormatException to
						// the caller.
						if (s != this._textBox.Text)
						{
							if (this._textBox.Text.Trim().Length == 0 && this.DataType != ValidationDataType.String)
							{
								this.ViewState[ViewStateKey.Value] = null;
							}
							else
							{
								this.ViewState[ViewStateKey.Value] = ConvertToResultType(this._textBox.Text);
							}

							this.ViewState[ViewStateKey.ValueText] = this._textBox.Text;
						}
					}
				}

				return this.ViewState[ViewStateKey.Value];
			}
			set
			{
				// The setter normalizes the value to the current DataType and formats it into both
				// the label and the box. SetTextBoxText also updates ValueText, so the next get
				// does not reparse. Example: with DataType Integer, setting "42" stores the int 42
				// and shows "42". Before the child controls exist, only view state is written, and
				// CreateChildControls formats the value later.
				object v = ConvertToResultType(value);

				this.ViewState[ViewStateKey.Value] = v;

				if (this._textBox != null)
				{
					this.SetReadOnlyLabelText(v);

					this.SetTextBoxText(v);
				}
			}
		}

		/// <summary>
		/// Named by the class's ValidationProperty attribute, so it is read by any validator whose
		/// ControlToValidate is this control. The inner validators target the text box instead.
		/// Dates use the "d" pattern of the current thread culture, and reading this can throw if
		/// the box text does not parse.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ValidationValue
		{
			get
			{
				object o = this.Value;

				if (o is DateTime)
				{
					return ((DateTime)o).ToString("d");
				}

				return o == null ? string.Empty : o.ToString();
			}
		}

		[DefaultValue(""), Category("Validation"), Themeable(false)]
		public string ValidationGroup
		{
			get
			{
				if (this.ViewState[ViewStateKey.ValidationGroup] != null)
				{
					_validationGroup = (string)this.ViewState[ViewStateKey.ValidationGroup];
				}

				return _validationGroup;
			}
			set
			{
				// The setter pushes the group to the validators that already exist;
				// RecreateTypeSpecificControls applies it again to the ones it builds.
				_validationGroup = value;
				this.ViewState[ViewStateKey.ValidationGroup] = _validationGroup;

				RefreshValidationGroup(_validationGroup);
			}
		}

		[Category("Validation"), Localizable(true), Description("Message to show when the value is not valid"), DefaultValue("")]
		public string ErrorMessage
		{
			get
			{
				if (this.ViewState[ViewStateKey.ErrorMessage] != null)
				{
					this._errorMessage = (string)this.ViewState[ViewStateKey.ErrorMessage];
				}

				return this._errorMessage;
			}
			set
			{
				this._errorMessage = value;
				this.ViewState[ViewStateKey.ErrorMessage] = this._errorMessage;

				RefreshValidatorLabels();
			}
		}

		[Description("The minimum value of the validation range")]
		[Category("Validation")]
		public string RangeMinimumValue
		{
			get
			{
				if (this.ViewState[ViewStateKey.RangeMinimumValue] != null)
				{
					this._rangeMinValue = (string)this.ViewState[ViewStateKey.RangeMinimumValue];
				}

				return this._rangeMinValue;
			}
			set
			{
				// The string has to be parseable by the RangeValidator as the current DataType. An
				// empty value makes RefreshRangeValidatorMinMax fill in a type-wide bound.
				this._rangeMinValue = value;
				this.ViewState[ViewStateKey.RangeMinimumValue] = this._rangeMinValue;

				RefreshRangeValidatorMinMax();
			}
		}

		[Category("Validation"), Description("The maximum value of the validation range")]
		public string RangeMaximumValue
		{
			get
			{
				if (this.ViewState[ViewStateKey.RangeMaximumValue] != null)
				{
					this._rangeMaxValue = (string)this.ViewState[ViewStateKey.RangeMaximumValue];
				}

				return this._rangeMaxValue;
			}
			set
			{
				this._rangeMaxValue = value;
				this.ViewState[ViewStateKey.RangeMaximumValue] = this._rangeMaxValue;

				RefreshRangeValidatorMinMax();
			}
		}

		[DefaultValue("")]
		[Category("Validation")]
		[Editor("System.Web.UI.Design.WebControls.RegexTypeEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
		[Themeable(false)]
		public string RegexValidationExpression
		{
			get
			{
				if (this.ViewState[ViewStateKey.RegexValidationExpression] != null)
				{
					this._regexValidationExpression = (string)this.ViewState[ViewStateKey.RegexValidationExpression];
				}

				return this._regexValidationExpression;
			}
			set
			{
				this._regexValidationExpression = value;
				this.ViewState[ViewStateKey.RegexValidationExpression] = this._regexValidationExpression;

				// A rebuild happens only when the expression switches between empty and non-empty;
				// otherwise the existing validator is updated in place. A rebuild is needed
				// because a regex validator takes the place of the range validator in
				// RecreateTypeSpecificControls.
				if (string.IsNullOrEmpty(this._regexValidationExpression))
				{
					if (this._regularExpressionValidator != null)
					{
						this.RecreateTypeSpecificControls();
					}
				}
				else
				{
					if (this._regularExpressionValidator == null)
					{
						this.RecreateTypeSpecificControls();
					}
					else
					{
						this._regularExpressionValidator.ValidationExpression = this._regexValidationExpression;
					}
				}
			}
		}

		[Category("Validation"), Themeable(false)]
		[DefaultValue(false)]
		public bool CustomValidation
		{
			get
			{
				if (this.ViewState[ViewStateKey.CustomValidation] != null)
				{
					this._customValidation = (bool)this.ViewState[ViewStateKey.CustomValidation];
				}

				return this._customValidation;
			}
			set
			{
				this._customValidation = value;
				this.ViewState[ViewStateKey.CustomValidation] = this._customValidation;

				// A rebuild happens only when the existence of the custom validator no longer
				// matches the flag.
				if ((this._customValidation && this._customValidator == null) ||
					(!this._customValidation && this._customValidator != null))
				{
					this.RecreateTypeSpecificControls();
				}
			}
		}

		[Category("Validation"), Themeable(false)]
		[DefaultValue("")]
		public string CustomValidationClientFunction
		{
			get
			{
				if (this.ViewState[ViewStateKey.CustomValidationClientFunction] != null)
				{
					this._customValidationClientFunction = (string)this.ViewState[ViewStateKey.CustomValidationClientFunction];
				}

				return this._customValidationClientFunction;
			}
			set
			{
				this._customValidationClientFunction = value;
				this.ViewState[ViewStateKey.CustomValidationClientFunction] = this._customValidationClientFunction;

				// Applied in place, because the CustomValidator exists only while CustomValidation
				// is true.
				if (this._customValidator != null)
				{
					this._customValidator.ClientValidationFunction = this._customValidationClientFunction;
				}
			}
		}

		[Category("Validation"), Themeable(false)]
		[DefaultValue(false)]
		public bool ValidateEmptyText
		{
			get
			{
				if (this.ViewState[ViewStateKey.ValidateEmptyText] != null)
				{
					this._validateEmptyText = (bool)this.ViewState[ViewStateKey.ValidateEmptyText];
				}

				return this._validateEmptyText;
			}
			set
			{
				this._validateEmptyText = value;
				this.ViewState[ViewStateKey.ValidateEmptyText] = this._validateEmptyText;

				if (this._customValidator != null)
				{
					this._customValidator.ValidateEmptyText = this._validateEmptyText;
				}
			}
		}

		[DefaultValue(false), Category("Validation")]
		public bool Required
		{
			get
			{
				if (this.ViewState[ViewStateKey.Required] != null)
				{
					this._required = (bool)this.ViewState[ViewStateKey.Required];
				}

				return this._required;
			}
			set
			{
				this._required = value;
				this.ViewState[ViewStateKey.Required] = this._required;

				// A required-field validator is created on every rebuild made while the control is
				// enabled, so this only toggles its Enabled flag. While the control is disabled
				// the toggle is skipped, and the next rebuild reads Required again.
				if (this._requiredValidator != null && Enabled)
				{
					this._requiredValidator.Enabled = value;
				}
			}
		}

		[Category("Behavior"), DefaultValue(1)]
		public int NumberOfLines
		{
			get
			{
				if (this.ViewState[ViewStateKey.NumberOfLines] != null)
				{
					this._numberOfLines = (int)this.ViewState[ViewStateKey.NumberOfLines];
				}

				return this._numberOfLines;
			}
			set
			{
				// More than one line turns the box into a multi-line area with that many rows; any
				// other value makes it single-line. The field is set first because
				// EnforceMaxLengthPropertyForTextBox reads _numberOfLines.
				this._numberOfLines = value;
				this.ViewState[ViewStateKey.NumberOfLines] = this._numberOfLines;

				if (this._textBox != null)
				{
					if (this._numberOfLines > 1)
					{
						this._textBox.TextMode = TextBoxMode.MultiLine;
						this._textBox.Rows = this._numberOfLines;
					}
					else
					{
						this._textBox.TextMode = TextBoxMode.SingleLine;
					}

					this.EnforceMaxLengthPropertyForTextBox();
				}
			}
		}

		public override bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				// Disabling the control hides the side cell but does not rebuild it. A rebuild
				// made while the control is disabled leaves the cell empty.
				base.Enabled = value;

				this.ChangeTypeSpecificControlVisibility(value);
			}
		}

		[Browsable(false)]
		public bool IsEmpty
		{
			get
			{
				// EnsureChildControls makes this usable before the control tree is built.
				// Whichever of the box or the label is visible is checked. Box text is trimmed and
				// label text is not, so a label holding only spaces counts as not empty.
				this.EnsureChildControls();

				if (this._textBox.Visible)
				{
					return (this._textBox.Text.Trim().Length == 0);
				}

				return (this._readOnlyLabel.Text.Length == 0);
			}
		}

		[DefaultValue(false), Category("Behavior"), Themeable(false)]
		public bool AutoPostBack
		{
			get
			{
				if (this.ViewState[ViewStateKey.AutoPostBack] != null)
				{
					this._autoPostBack = (bool)this.ViewState[ViewStateKey.AutoPostBack];
				}

				return this._autoPostBack;
			}
			set
			{
				this._autoPostBack = value;
				this.ViewState[ViewStateKey.AutoPostBack] = this._autoPostBack;

				if (this._textBox != null)
				{
					this._textBox.AutoPostBack = this._autoPostBack;
				}
			}
		}

		[Themeable(false), DefaultValue(true), Category("Behavior")]
		public virtual bool CausesValidation 
		{
			get
			{
				if (this.ViewState[ViewStateKey.CausesValidation] != null)
				{
					this._causesValidation = (bool)this.ViewState[ViewStateKey.CausesValidation];
				}

				return this._causesValidation;
			}
			set
			{
				this._causesValidation = value;
				this.ViewState[ViewStateKey.CausesValidation] = this._causesValidation;

				if (this._textBox != null)
				{
					this._textBox.CausesValidation = this._causesValidation;
				}
			}
		}

		[DefaultValue(-1), Themeable(false), Category("Behavior")]
		public int DecimalDigits
		{
			get
			{
				if (this.ViewState[ViewStateKey.DecimalDigits] != null)
				{
					this._decimalDigits = (int)this.ViewState[ViewStateKey.DecimalDigits];
				}

				return this._decimalDigits;
			}
			set
			{
				// Besides the range validator, the current value is reformatted at once so the new
				// digit count shows. Example: 3.14159 as Double with 2 digits shows "3.14".
				// Reading Value here may first reparse the box text.
				this._decimalDigits = value;
				this.ViewState[ViewStateKey.DecimalDigits] = this._decimalDigits;

				if (this._rangeValidator != null)
				{
					this._rangeValidator.DecimalDigits = this._decimalDigits;
				}

				if (this.Value != null)
				{
					if (this._readOnlyLabel != null)
					{
						this.SetReadOnlyLabelText(this.Value);
					}

					if (this._textBox != null)
					{
						this.SetTextBoxText(this.Value);
					}
				}
			}
		}

		public override Unit Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width = value;

				// Both children are tested through the label alone because CreateChildControls
				// creates them together.
				if (_readOnlyLabel != null)
				{
					_readOnlyLabel.Width = value;
					_textBox.Width = value;
				}
			}
		}

		[Localizable(true)]
		[DefaultValue("")]
		[Category("Behavior")]
		public override string ToolTip
		{
			get
			{
				if (this.ViewState[ViewStateKey.ToolTip] != null)
				{
					this._toolTip = (string)this.ViewState[ViewStateKey.ToolTip];
				}

				return this._toolTip;
			}
			set
			{
				// base.ToolTip is never set, so the title goes only on the inner text box and not
				// on the wrapper.
				this._toolTip = value;
				this.ViewState[ViewStateKey.ToolTip] = this._toolTip;

				if (this._textBox != null)
				{
					this._textBox.ToolTip = this._toolTip;
				}
			}
		}

		[DefaultValue((short)0)]
		[Category("Accessibility")]
		public override short TabIndex
		{
			get
			{
				// The first read stores 0, so the cast below never sees null.
				if (this.ViewState[ViewStateKey.TabIndex] ==  null)
				{
					this.ViewState[ViewStateKey.TabIndex] = (short)0;
				}

				return (short)this.ViewState[ViewStateKey.TabIndex];
			}
			set
			{
				this.ViewState[ViewStateKey.TabIndex] = value;

				if (this._textBox != null)
				{
					this._textBox.TabIndex = value;
				}
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Writes the editable format and records it as ValueText. This pair is what lets the Value
		/// getter detect user edits by comparing text. It must only be called once _textBox exists.
		/// </summary>
		private void SetTextBoxText(object value)
		{
			string sText = this.ConvertToString(value, true);

			this._textBox.Text = sText;
			this.ViewState[ViewStateKey.ValueText] = sText;
		}

		/// <summary>
		/// Formats the value for display. Encoding comes before the newline replacement, so the
		/// inserted &lt;br/&gt; tags stay markup while the user's text does not. Only
		/// Environment.NewLine sequences are converted.
		/// </summary>
		private void SetReadOnlyLabelText(object value)
		{
			string sText = this.ConvertToString(value, false);

			if (this.UseHtmlEncode)
			{
				sText = HttpUtility.HtmlEncode(sText);
			}

			if (this.NumberOfLines > 1)
			{
				sText = sText.Replace(Environment.NewLine, "<br/>");
			}

			this._readOnlyLabel.Text = sText;
		}
		
		/// <summary>
		/// -1 gives "n", 0 gives "#0", and 3 gives "#0.000". For positive counts the capacity of
		/// decimalDigits + 3 fits the "#0." prefix plus the zeros exactly. Example: 1234.5 with
		/// "#0.000" prints "1234.500".
		/// </summary>
		private static string BuildNumberFormatString(int decimalDigits)
		{
			if (decimalDigits < 0)
			{
				return "n";
			}
			
			if (decimalDigits == 0)
			{
				return "#0";
			}
		
			StringBuilder f = new StringBuilder(decimalDigits + 3);
			f.Append("#0.");
			f.Append('0', decimalDigits);

			return f.ToString();
		}
		/// <summary>
		/// In the designer a fixed sample of the target type is returned and the source is ignored,
		/// so design view never parses anything. At run time, null gives an empty string for String
		/// and null for the other types, and whitespace-only strings also give null for non-string
		/// types. Otherwise Convert parses with the culture's formats: "12.5" as Integer throws
		/// FormatException, "3000000000" throws OverflowException, and an already typed double 2.5
		/// switched to Integer becomes 2 through Convert's rounding to even.
		/// </summary>
		private object ConvertToResultType(object source)
		{
			object result;

			if (this.DesignMode)
			{
				switch (this.DataType)
				{
					case ValidationDataType.Double:
						result = 0.0;
						break;

					case ValidationDataType.Currency:
						result = decimal.Zero;
						break;

					case ValidationDataType.Date:
						result = DateTime.Now;
						break;

					case ValidationDataType.Integer:
						result = 0;
						break;

					case ValidationDataType.String:
						result = string.Empty;
						break;

					default:
						result = source;
						break;
				}
			}
			else
			{
				if (source == null ||
					(this.DataType != ValidationDataType.String && source is string &&
					((string)source).Trim().Length == 0))
				{
					if (this.DataType == ValidationDataType.String) 
					{
						result = string.Empty;
					}
					else 
					{
						result = null;
					}
				}
				else
				{
					CultureInfo c = this.DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture;

					switch (this.DataType)
					{
						case ValidationDataType.Double:
							result = Convert.ToDouble(source, c.NumberFormat);
							break;

						case ValidationDataType.Currency:
							result = Convert.ToDecimal(source, c.NumberFormat);
							break;

						case ValidationDataType.Date:
							result = Convert.ToDateTime(source, c.DateTimeFormat);
							break;

						case ValidationDataType.Integer:
							result = Convert.ToInt32(source, c.NumberFormat);
							break;

						case ValidationDataType.String:
							result = Convert.ToString(source, c);
							break;

						default:
							result = source;
							break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Casts value to the CLR type matching DataType, so it expects a value that has already
		/// been through ConvertToResultType. An int under Double fails the unboxing cast. Null and
		/// DBNull give an empty string.
		/// </summary>
		private string ConvertToString(object value, bool editable)
		{
			string result;

			if (value == null || value == DBNull.Value)
			{
				result = string.Empty;
			}
			else
			{
				CultureInfo	c = this.DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture;

				switch (this.DataType)
				{
					case ValidationDataType.Double:
						double d = (double)value;

						if (this.DecimalDigits >= 0)
						{
							// With a fixed digit count the "#0.00…" format pads or rounds; without
							// one, "g" prints the shortest form, so 0.1 shows "0.1".
							result = d.ToString(BuildNumberFormatString(this.DecimalDigits), c);
						}
						else
						{
							result = d.ToString("g", c);
						}
						break;

					case ValidationDataType.Currency:
						decimal m = (decimal)value;

						if (this.DecimalDigits >= 0)
						{
							result = m.ToString(BuildNumberFormatString(this.DecimalDigits), c);
						}
						else
						{
							result = m.ToString("g", c);
						}
						break;

					case ValidationDataType.Date:
						DateTime dt = (DateTime)value;
						// Dates always use the padded pattern from CalendarDisplayFormat, so the
						// box text matches what the calendar writes.
						result = dt.ToString(this.CalendarDisplayFormat(), c);
						break;

					case ValidationDataType.Integer:
						int i = (int)value;

						if (editable)
						{
							result = i.ToString(c.NumberFormat);
						}
						else
						{
							result = i.ToString(BuildNumberFormatString(0), c.NumberFormat);
						}
						break;

					case ValidationDataType.String:
						result = (string)value;
						break;

					default:
						result = value.ToString();
						break;
				}
			}

			return result;
		}

		protected override void CreateChildControls()
		{
			// Value is read first; while _textBox is still null, the getter skips reparsing and
			// returns the view state value.
			object value = this.Value;

			HtmlTable t = new HtmlTable();
			t.Border = 0;
			t.CellPadding = 0;
			t.CellSpacing = 0;
			
			this.Controls.Add(t);

			this._headerLabel = null;

			this._labelTextRow = new HtmlTableRow();
			t.Controls.Add(this._labelTextRow);

				HtmlTableCell hc1 = new HtmlTableCell();
				hc1.ColSpan = 2;
				hc1.NoWrap = true;
				this._labelTextRow.Controls.Add(hc1);

					this._headerLabel = new Label();
					this._headerLabel.Text = this.LabelText;
					this._labelTextRow.Visible = !string.IsNullOrEmpty(this.LabelText);
					hc1.Controls.Add(this._headerLabel);

			HtmlTableRow hr = new HtmlTableRow();
			t.Controls.Add(hr);

				HtmlTableCell hc2 = new HtmlTableCell();
				hr.Controls.Add(hc2);

					this._readOnlyLabel = new Label();
					// Child IDs derive from this control's ID. CompositeControl is a naming
					// container, so the validators can find the box by its short ID.
					this._readOnlyLabel.ID = this.ID + "_label";
					this._readOnlyLabel.Font.Name = this.Font.Name;
					this._readOnlyLabel.BorderWidth = 0;
					this._readOnlyLabel.Width = this.Width;
					this._readOnlyLabel.Visible = this.ReadOnly;

					if (value != null)
					{
						this.SetReadOnlyLabelText(value);
					}

					hc2.Controls.Add(this._readOnlyLabel);

					this._textBox = new System.Web.UI.WebControls.TextBox();
					// These property reads also refresh _maxLength and _numberOfLines from view
					// state, which EnforceMaxLengthPropertyForTextBox reads below, so this order
					// matters.
					this._textBox.MaxLength = this.MaxLength;
					this._textBox.Width = this.Width;
					this._textBox.ID = this.ID + "_text";
					this._textBox.CausesValidation = this.CausesValidation;
					this._textBox.Font.Name = this.Font.Name;
					this._textBox.BorderColor = Color.Gray;
					this._textBox.BorderWidth = 1;
					this._textBox.BorderStyle = BorderStyle.Solid;
					// Only one of the label and the box is visible, depending on ReadOnly.
					this._textBox.Visible = !this.ReadOnly;
					this._textBox.AutoPostBack = this.AutoPostBack;
					this._textBox.CausesValidation = this.CausesValidation;
					this._textBox.ToolTip = this.ToolTip;
					this._textBox.TabIndex = this.TabIndex;
					// TextChanged fires on a postback whose posted text differs from the previous
					// text. AutoPostBack makes that postback happen as soon as the box loses
					// focus.
					this._textBox.TextChanged += new EventHandler(_textBox_TextChanged);

					if (this.NumberOfLines > 1)
					{
						this._textBox.TextMode = TextBoxMode.MultiLine;
						this._textBox.Rows = this.NumberOfLines;
					}

					this.EnforceMaxLengthPropertyForTextBox();

					if (value != null)
					{
						this.SetTextBoxText(value);
					}

					hc2.Controls.Add(this._textBox);

					this._typeSpecificControlsCell = new HtmlTableCell();
					this._typeSpecificControlsCell.ID = this.ID + "_tsc";
					this._typeSpecificControlsCell.Align = "left";
					this._typeSpecificControlsCell.Width = "100%";
					this._typeSpecificControlsCell.NoWrap = true;
					hr.Controls.Add(this._typeSpecificControlsCell);

			// This comes last because the validators need the text box ID and the side cell to
			// exist.
			this.RecreateTypeSpecificControls();
		}
		/// <summary>
		/// Clears the side cell and rebuilds its contents. A disabled control gets an empty cell. A
		/// regex validator and a range validator are never both created: the range one is added
		/// only for non-string types without a regex. The required validator is added on every
		/// enabled rebuild. The final refresh calls are needed because setters that ran earlier had
		/// no new validators to update.
		/// </summary>
		private void RecreateTypeSpecificControls()
		{
			if (this._typeSpecificControlsCell != null)
			{
				this._typeSpecificControlsCell.Controls.Clear();

				this._rangeValidator            = null;
				this._regularExpressionValidator = null;
				this._customValidator            = null;

				if (this.Enabled)
				{
					this._typeSpecificControlsCell.Controls.Add(new LiteralControl("&nbsp;"));

					if (!string.IsNullOrEmpty(this.RegexValidationExpression))
					{
						this._regularExpressionValidator = new RegularExpressionValidator();
						this._regularExpressionValidator.ID = this.ID + "_reg";
						this._regularExpressionValidator.Text = "?";
						this._regularExpressionValidator.ControlToValidate = this._textBox.ID;
						this._regularExpressionValidator.Display = ValidatorDisplay.Dynamic;
						this._regularExpressionValidator.ValidationExpression = this.RegexValidationExpression;

						this._typeSpecificControlsCell.Controls.Add(this._regularExpressionValidator);
					}

					// Configures the calendar with the box as its target (none when read-only),
					// the culture name, the lower-cased format from CalendarSpecificDateFormat and
					// the trimmed date separator.
					if (this.DataType == ValidationDataType.Date && this.Enabled)
					{
						this._popCalendar = new PopCalendar();
						this._popCalendar.ID = this.ID + "_cal";
						this._popCalendar.Control = (this.ReadOnly ? string.Empty : this._textBox.ID);
						this._popCalendar.To.Date = DateTime.MaxValue;
						this._popCalendar.EnableClientScriptValidators = false;
						this._popCalendar.ShowErrorMessage = false;
						this._popCalendar.Move = true;
						this._popCalendar.Culture = (this.DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture).Name;
						this._popCalendar.Format = this.CalendarSpecificDateFormat();
						this._popCalendar.Separator = (this.DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture).DateTimeFormat.DateSeparator.Trim();

						this._typeSpecificControlsCell.Controls.Add(this._popCalendar);
						this._typeSpecificControlsCell.Controls.Add(new LiteralControl("&nbsp;"));
					}

					if (this.DataType != ValidationDataType.String && this._regularExpressionValidator == null)
					{
						this._rangeValidator = new RangeValidator();

						// -1 means no fixed digit count, so 18 digits are passed to the range
						// validator.
						if (this.DecimalDigits < 0)
						{
							this._rangeValidator.DecimalDigits = 18;
						}
						else
						{
							this._rangeValidator.DecimalDigits = this.DecimalDigits;
						}

						this._rangeValidator.ID = this.ID + "_rng";
						this._rangeValidator.Text = "?";
						this._rangeValidator.ControlToValidate = this._textBox.ID;
						this._rangeValidator.Type = this.DataType;
						this._rangeValidator.Display = ValidatorDisplay.Dynamic;

						this._typeSpecificControlsCell.Controls.Add(this._rangeValidator);
					}

					this._requiredValidator = new RequiredFieldValidator();
					this._requiredValidator.ID = this.ID + "_req";
					this._requiredValidator.Text = "*";
					this._requiredValidator.ControlToValidate = this._textBox.ID;
					this._requiredValidator.Display = ValidatorDisplay.Dynamic;
					this._requiredValidator.Enabled = this.Required;
					// In the designer the required marker shows only when Required is set.
					if (this.DesignMode) this._requiredValidator.Visible = this.Required;

					this._typeSpecificControlsCell.Controls.Add(this._requiredValidator);

					if (this.CustomValidation)
					{
						this._customValidator = new CustomValidator();
						this._customValidator.ID = this.ID + "_cus";
						this._customValidator.Text = "?";
						this._customValidator.ControlToValidate = this._textBox.ID;
						this._customValidator.Display = ValidatorDisplay.Dynamic;
						this._customValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(_customValidator_ServerValidate);

						this._customValidator.ClientValidationFunction = CustomValidationClientFunction;
						this._customValidator.ValidateEmptyText = ValidateEmptyText;

						this._typeSpecificControlsCell.Controls.Add(this._customValidator);
					}
					
					this.ChangeTypeSpecificControlVisibility(!this.ReadOnly);

					this.RefreshValidatorLabels();
					this.RefreshRangeValidatorMinMax();
					this.RefreshValidationGroup(this.ValidationGroup);
				}
			}
		}
		/// <summary>
		/// The cell follows the argument, while the calendar inside it follows ReadOnly and Enabled
		/// no matter what is passed.
		/// </summary>
		private void ChangeTypeSpecificControlVisibility(bool visible)
		{
			if (this._typeSpecificControlsCell != null)
			{
				this._typeSpecificControlsCell.Visible = visible;

				if (this._popCalendar != null)
				{
					this._popCalendar.Visible = !this.ReadOnly && this.Enabled;
				}
			}
		}

		/// <summary>
		/// e1 is the message for the range, regex and custom validators, and e2 for the required
		/// one. A non-empty ErrorMessage sets both; otherwise each is a resource format string
		/// filled with Name, or with LabelText when Name is empty. The setting decides whether the
		/// message also replaces the inline "?" or "*" text; summaries show ErrorMessage either
		/// way.
		/// </summary>
		private void RefreshValidatorLabels()
		{
			bool b = Nirvana.Web.Properties.Settings.Default.ShowValidatorErrorMessageInText;

			string name = this.Name;

			if (string.IsNullOrEmpty(name))
			{
				name = this.LabelText;
			}

			string e1 = this.ErrorMessage;

			if (string.IsNullOrEmpty(e1))
			{
				e1 = string.Format(this.DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture, Nirvana.Web.Resources.Resources.IsNotValid, name);
			}

			string e2 = this.ErrorMessage;

			if (string.IsNullOrEmpty(e2))
			{
				e2 = string.Format(this.DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture, Nirvana.Web.Resources.Resources.IsRequired, name);
			}

			if (this._rangeValidator != null)
			{
				this._rangeValidator.ErrorMessage = e1;

				if (b)
				{
					this._rangeValidator.Text = e1;
				}
			}

			if (this._regularExpressionValidator != null)
			{
				this._regularExpressionValidator.ErrorMessage = e1;

				if (b)
				{
					this._regularExpressionValidator.Text = e1;
				}
			}

			if (this._customValidator != null)
			{
				this._customValidator.ErrorMessage = e1;

				if (b)
				{
					this._customValidator.Text = e1;
				}
			}

			if (this._requiredValidator != null)
			{
				this._requiredValidator.ErrorMessage = e2;

				if (b)
				{
					this._requiredValidator.Text = e2;
				}
			}
		}

		private void RefreshValidationGroup(string validationGroup)
		{
			if (this._rangeValidator != null)
			{
				this._rangeValidator.ValidationGroup = validationGroup;
			}

			if (this._regularExpressionValidator != null)
			{
				this._regularExpressionValidator.ValidationGroup = validationGroup;
			}

			if (this._customValidator != null)
			{
				this._customValidator.ValidationGroup = validationGroup;
			}

			if (this._requiredValidator != null)
			{
				this._requiredValidator.ValidationGroup = validationGroup;
			}

			// When the setting is on, the box also gets the group, so an AutoPostBack that causes
			// validation checks only that group.
			if (Nirvana.Web.Properties.Settings.Default.SetValidationGroupForInnerTextBox)
			{
				if (this._textBox != null)
				{
					this._textBox.ValidationGroup = validationGroup;
				}
			}
		}

		/// <summary>
		/// An empty bound is replaced with a type-wide limit so the RangeValidator still has a
		/// value to parse for both ends. Currency uses the decimal extremes moved one step inward,
		/// Integer uses the int extremes, Double uses the literals below, and dates are written as
		/// yyyy/MM/dd. String has no case because no range validator is built for it.
		/// </summary>
		private void RefreshRangeValidatorMinMax()
		{
			if (this._rangeValidator != null)
			{
				CultureInfo c = this.DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture;

				this._rangeValidator.MinimumValue = this.RangeMinimumValue;

				if (string.IsNullOrEmpty(this._rangeValidator.MinimumValue))
				{
					switch (this.DataType)
					{
						case ValidationDataType.Currency:
							this._rangeValidator.MinimumValue = (decimal.MinValue + 1m).ToString(c.NumberFormat);
							break;

						case ValidationDataType.Double:
							this._rangeValidator.MinimumValue = (-999999999999).ToString();
							break;

						case ValidationDataType.Integer:
							this._rangeValidator.MinimumValue = int.MinValue.ToString(c.NumberFormat);
							break;
							
						case ValidationDataType.Date:
							this._rangeValidator.MinimumValue = DateTime.MinValue.ToString("yyyy/MM/dd", c);
							break;
					}
				}

				this._rangeValidator.MaximumValue = this.RangeMaximumValue;

				if (string.IsNullOrEmpty(this._rangeValidator.MaximumValue))
				{
					switch (this.DataType)
					{
						case ValidationDataType.Currency:
							this._rangeValidator.MaximumValue = (decimal.MaxValue - 1m).ToString(c.NumberFormat);
							break;

						case ValidationDataType.Double:
							this._rangeValidator.MaximumValue = (+999999999999).ToString();
							break;

						case ValidationDataType.Integer:
							this._rangeValidator.MaximumValue = int.MaxValue.ToString(c.NumberFormat);
							break;

						case ValidationDataType.Date:
							this._rangeValidator.MaximumValue = DateTime.MaxValue.ToString("yyyy/MM/dd", c);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Example: MM dd yyyy becomes mm dd yyyy, with spaces where the separators were, and is
		/// passed to PopCalendar.Format.
		/// </summary>
		private string CalendarSpecificDateFormat()
		{
			string format = this.BuildCalendarFormatString();
			return format.ToLower();
		}

		/// <summary>
		/// Puts the trimmed separator back in place of the spaces, so MM dd yyyy becomes
		/// MM/dd/yyyy.
		/// </summary>
		private string CalendarDisplayFormat()
		{
			string format = this.BuildCalendarFormatString();
			return format.Replace(" ", (this.DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture).DateTimeFormat.DateSeparator.Trim());
		}

		/// <summary>
		/// Pads single M and d to two letters only when no double form is present, turns separators
		/// into spaces, and then drops every other character, such as quotes or literals. Example:
		/// M/d/yyyy becomes MM/d/yyyy, then MM/dd/yyyy, then MM dd yyyy. The removal loop runs
		/// backwards so that the indexes still to be visited do not shift when a character is
		/// removed.
		/// </summary>
		private string BuildCalendarFormatString()
		{
			string	format = (this.DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture).DateTimeFormat.ShortDatePattern;

			StringBuilder result = new StringBuilder(format);

			if (format.IndexOf("MM") < 0)
			{
				result.Replace("M", "MM");
			}

			if (format.IndexOf("dd") < 0)
			{
				result = result.Replace("d", "dd");
			}

			result.Replace((this.DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture).DateTimeFormat.DateSeparator, " ");

			for (int i = result.Length - 1; i >= 0; i--)
			{
				if (result[i] != 'y' && result[i] != 'M' && result[i] != 'd' && result[i] != ' ')
				{
					result.Remove(i, 1);
				}
			}

			return result.ToString().Trim();
		}

		/// <summary>
		/// The inner validator is passed on as the source, and args is shared, so a handler that
		/// sets args.IsValid decides the result.
		/// </summary>
		private void _customValidator_ServerValidate(object source, ServerValidateEventArgs args)
		{
			if (this.ServerValidateEventHandler != null)
			{
				this.ServerValidateEventHandler(source, args);
			}
		}

		private void _textBox_TextChanged(object sender, EventArgs e)
		{
			if (this.ValueChangedHandler != null)
			{
				this.ValueChangedHandler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Reads the fields, not the properties, so callers must have refreshed them first. A
		/// positive limit on a multi-line box registers the script and adds keypress and
		/// propertychange handlers that pass the limit. Otherwise both attributes are removed, so
		/// going back to single-line or to a zero limit leaves no leftover handlers; a single-line
		/// box is limited by its MaxLength attribute.
		/// </summary>
		private void EnforceMaxLengthPropertyForTextBox()
		{
			if (this._maxLength > 0 && this._numberOfLines > 1)
			{
				ClientScripts.RegisterTextAreaMaxLengthScripts(this.Page);

				this._textBox.Attributes.Add("onkeypress",    "textAreaGuardMaxLength(" + this._maxLength + ")");
				this._textBox.Attributes.Add("onpropertychange", "textAreaEnsureMaxLength(" + this._maxLength + ")");
			}
			else
			{
				this._textBox.Attributes.Remove("onkeypress");
				this._textBox.Attributes.Remove("onpropertychange");
			}
		}
		#endregion
	}
}
