/*
 * Holds the typed value of a control whose text lives in a child data control, converting through
 * the abstract ConvertDataToString and TryParseDataFromString. The typed value and the text it
 * came from are both cached in ViewState. The Value getter re-parses only when the current text
 * differs from the cached text. Each write goes through ChangeValue, which updates both caches and
 * raises OnValueChanged. The class also owns an optional range validator from
 * OnCreateRangeValidator, and binds Value to and from the first row of a data source along a
 * dotted DataTextField path.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Web.UI.WebControls;
using Nirvana.Core.DataAnnotations;
using Nirvana.Core.Globalization;

namespace Nirvana.Web.UI.WebControls
{
    public abstract class TypedControlBase<TDataType, TDataControl, TReadOnlyControl> : SecurableControlBase<TDataControl, TReadOnlyControl>
        where TDataControl : WebControl, new()
        where TReadOnlyControl : WebControl, new()
    {
        /// <summary>
        /// Null when OnCreateRangeValidator returned null or before validators are created; each
        /// use checks for this.
        /// </summary>
        private RangeValidator _rangeValidator;

        #region public overrides & methods
        [Category("Data"), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TDataType Value
        {
            // Suppose a postback changes the text to 'abc' while the cached text is still the old
            // one. The getter tries to parse 'abc', stores default(TDataType) on failure, and
            // caches both, so later reads skip parsing until the text changes again. A null cached
            // value, as after ClearValue, reads as default(TDataType).
            get
            {
                // sync cached properties if text value has changed outside of Value property
                if (ValueText != (string)ViewState[ViewStateKey.ValueText])
                {
                    TDataType result;
                    string text = ValueText;

                    // if parsed data not set/error reset result to default
                    if (!TryParseDataFromString(text, out result))
                        result = default(TDataType);

                    ViewState[ViewStateKey.ValueText] = text;
                    ViewState[ViewStateKey.Value] = result;
                }
                var value = ViewState[ViewStateKey.Value];
                if (value == null)
                    value = default(TDataType);
                return (TDataType)value;
            }
            set
            {
                // The typed value is cached before ChangeValue caches the matching text, so the
                // next get finds them equal and returns this value without re-parsing.
                ViewState[ViewStateKey.Value] = value;
                ChangeValue(ConvertDataToString(value));
            }
        }

        /// <summary>
        /// True only when the trimmed text is non-empty and also parses; unparsable text gives
        /// false even though IsEmpty is false.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HasValue
        {
            get
            {
                // start with the not emptyness of the text
                var hasValue = !IsEmpty;

                if (hasValue)
                {
                    // and further check if the text can even be parsed successfully
                    TDataType parsedValue;
                    hasValue = TryParseDataFromString(ValueText, out parsedValue);
                }
                return hasValue;
            }
        }

        /// <summary>
        /// Caching the text along with the assignment keeps the Value getter from treating this as
        /// an outside change. The event is raised even when the text is unchanged.
        /// </summary>
        private void ChangeValue(string valueText)
        {
            // cache parsed and converted data
            ViewState[ViewStateKey.ValueText] = valueText;
            ValueText = valueText;
            OnValueChanged(this, EventArgs.Empty);
        }
        #endregion

        #region protected abstract overrides & methods
        protected abstract string ConvertDataToString(TDataType value);

        protected abstract bool TryParseDataFromString(string text, out TDataType result);

        /// <summary>
        /// The value of TDataType that is displayed at design time.
        /// </summary>
        protected abstract TDataType DesignTimeDefaultValue { get; }
        #endregion

        #region public override properties
        /// <summary>
        /// Whitespace-only text counts as empty.
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                return string.IsNullOrEmpty(ValueText.Trim());
            }
        }
        #endregion

        #region public visible properties
        [Category("Validation"),
        Description("The minimum value of the validation range")]
        public virtual TDataType MinimumValue
        {
            // Unset reads as default(TDataType); OnCreateValidators checks the raw ViewState
            // entry, not this getter, to tell unset from set.
            get
            {
                // return default if this property has not been set
                var minimumValue = ViewState[ViewStateKey.MinimumValue];
                if (minimumValue == null)
                    minimumValue = default(TDataType);
                return (TDataType)minimumValue;
            }
            set
            {
                // Reaches the range validator only once it exists; earlier values are applied from
                // ViewState when it is created.
                ViewState[ViewStateKey.MinimumValue] = value;
                if (_rangeValidator != null)
                {
                    _rangeValidator.MinimumValue = ConvertDataToString(value);
                }
            }
        }

        [Category("Validation"),
        Description("The maximum value of the validation range")]
        public virtual TDataType MaximumValue
        {
            get
            {
                // return default if this property has not been set
                var maximumValue = ViewState[ViewStateKey.MaximumValue];
                if (maximumValue == null)
                    maximumValue = default(TDataType);
                return (TDataType)maximumValue;
            }
            set
            {
                ViewState[ViewStateKey.MaximumValue] = value;
                if (_rangeValidator != null)
                {
                    _rangeValidator.MaximumValue = ConvertDataToString(value);
                }
            }
        }

        [DefaultValue(""),
        Category("Validation"),
        Description("Message to show when the value is invalid or out of the requested range"),
        Localizable(true)]
        public virtual string InvalidErrorMessage
        {
            get { return (ViewState[ViewStateKey.InvalidErrorMessage] == null ? string.Empty : (string)ViewState[ViewStateKey.InvalidErrorMessage]); }
            set
            {
                ViewState[ViewStateKey.InvalidErrorMessage] = value;
                // Refreshes the validator messages at once, so a new message takes effect
                // immediately.
                OnRefreshValidatorLabels();
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Clearing the cached value and writing empty text makes Value read as default(TDataType)
        /// and raises the value-changed event.
        /// </summary>
        public void ClearValue()
        {
            ViewState[ViewStateKey.Value] = null;
            ChangeValue(string.Empty);
        }
        #endregion

        #region protected overrides & methods
        /// <summary>
        /// The cached typed value is read before the base builds the children and then rendered
        /// back into the text. In design mode the text is replaced by the design-time default.
        /// </summary>
        protected override void CreateChildControls()
        {
            // store off Value before the child controls are built
            var value = ViewState[ViewStateKey.Value];
            base.CreateChildControls();
            if (value != null)
            {
                this.ValueText = this.ConvertDataToString((TDataType)value);
            }
            if (this.DesignMode)
            {
                this.ValueText = this.ConvertDataToString(this.DesignTimeDefaultValue);
            }
        }

        protected override void OnCreateValidators()
        {
            base.OnCreateValidators();

            // Bounds are copied only when explicitly set, so a bound chosen in
            // OnCreateRangeValidator, such as DateTextBox's full date range, survives when the
            // page leaves it unset.
            _rangeValidator = OnCreateRangeValidator();
            if (_rangeValidator != null)
            {
                // only manage range values if turned on
                if (ViewState[ViewStateKey.MinimumValue] != null)
                    _rangeValidator.MinimumValue = ConvertDataToString(this.MinimumValue);
                if (ViewState[ViewStateKey.MaximumValue] != null)
                    _rangeValidator.MaximumValue = ConvertDataToString(this.MaximumValue);

                Controls.Add(_rangeValidator);
            }
        }

        protected override void OnRefreshValidationGroup(string validationGroup)
        {
            base.OnRefreshValidationGroup(validationGroup);

            if (_rangeValidator != null)
                _rangeValidator.ValidationGroup = validationGroup;
        }

        /// <summary>
        /// Without a custom message, the validator shows IsNotValid formatted with the caption;
        /// nothing is set in design mode.
        /// </summary>
        protected override void OnRefreshValidatorLabels()
        {
            base.OnRefreshValidatorLabels();

            if (_rangeValidator != null && !this.DesignMode)
            {
                _rangeValidator.ErrorMessage = String.IsNullOrEmpty(this.InvalidErrorMessage) ?
                    GlobalizationManager.Format(Resources.Resources.IsNotValid, this.GetCaption()) :
                    this.InvalidErrorMessage;
            }
        }

        /// <summary>
        /// The ID is this ID plus _rng, and the inline text is the custom message or '?'. Overrides
        /// may adjust the result or return null for no range validator.
        /// </summary>
        protected virtual RangeValidator OnCreateRangeValidator()
        {
            var rangeValidator = new RangeValidator
                                     {
                                         ID = this.ID + "_rng",
                                         ControlToValidate = this.DataControl.ID,
                                         Text = !string.IsNullOrEmpty(this.InvalidErrorMessage) ? this.InvalidErrorMessage : "?",
                                         Display = ValidatorDisplay.Dynamic,
                                         SetFocusOnError = true,
                };

            if (this.DesignMode)
                rangeValidator.Visible = false;

            return rangeValidator;
        }

        /// <summary>
        /// Writes Value back into the first item of retrievedData only; an empty DataTextField or a
        /// null or empty source changes nothing. For Customer.Address.City, the getters of Customer
        /// and Address are followed, and City is set only if it has a setter.
        /// </summary>
        public override void PerformDataUnbinding(IEnumerable retrievedData)
        {
            // no retrieved data to bind to, bail out
            if (retrievedData != null)
            {
                // find the data bind field
                foreach (var row in retrievedData)
                {
                    // If no data field to bind to, early return
                    if (DataTextField.Length <= 0)
                        break;

                    // split the complex property into parts
                    var properties = DataTextField.Split('.');
                    var data = row;

                    // and then traverse the properties to get from parent object to the child data
                    for (var propertyIndex = 0; propertyIndex < properties.Length; propertyIndex++)
                    {
                        // get a reference to the property information
                        var property = data.GetType().GetProperty(properties[propertyIndex]);

                        // if we are not on the last item then look for cascading complex objects to get the data value
                        if (propertyIndex < properties.Length - 1)
                        {
                            // Moves down one level; the next property is looked up on the runtime
                            // type of the object just returned.
                            data = property.GetGetMethod().Invoke(data, null);
                        }

                        // but if we are at the end, set the value
                        else
                        {
                            if (property.CanWrite)
                                property.GetSetMethod().Invoke(data, new object[] { Value });
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Reads only the first item. With a DataTextField, Value comes from the resolved property,
        /// and that property's AnnotationAttribute attributes, inherited ones included, go to
        /// OnProcessDataAnnotation. Without one, Value is reset to default(TDataType). A null or
        /// empty source leaves Value unchanged.
        /// </summary>
        protected override void PerformDataBinding(IEnumerable retrievedData)
        {
            if (retrievedData != null)
            {
                foreach (var row in retrievedData)
                {
                    if (DataTextField.Length > 0)
                    {
                        PropertyInfo property;
                        var value = Utilities.GetIndexedPropertyValue(row, DataTextField, out property);
                        // The raw value is cast directly, so its runtime type must convert to
                        // TDataType by that cast.
                        Value = (TDataType)value;

                        // Looking only for property annotation for meta data
                        var attributes = property.GetCustomAttributes(typeof(AnnotationAttribute), true);

                        // This will let us apply specific logic here for any Data Annotation attribute or attributes.
                        foreach (var attribute in attributes)
                        {
                            OnProcessDataAnnotation((Attribute)attribute);
                        }
                        break;
                    }
                    Value = default(TDataType);
                    break;
                }
            }
        }

        protected virtual void OnProcessDataAnnotation(Attribute attribute)
        {
           // Allow derived classes to perform special handling of this annotation attribute.
        }

        #region ViewState key classes
        /// <summary>
        /// TypedTextBoxBase and TextBox add their own keys to the same ViewState bag, so the names
        /// must not clash.
        /// </summary>
        static class ViewStateKey
        {
            public const string Value = "Value";
            public const string ValueText = "ValueText";
            public const string MinimumValue = "MinimumValue";
            public const string MaximumValue = "MaximumValue";
            public const string InvalidErrorMessage = "InvalidErrorMessage";
        }
        #endregion
        #endregion
    }
}
