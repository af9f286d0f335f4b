/*
 * Builds a composite input out of two child controls that lazily created, overridable factories
 * supply. CreateChildControls adds them, and OnInit forces it so that posted data reaches the data
 * control. Derived classes reach the value through ValueText and show it through
 * UpdateReadOnlyControl. The base refreshes the read-only view when ReadOnly changes and again at
 * render, where it also swaps which child is visible. All settings live in ViewState. The
 * validation setters push their new values into the required validator once it exists, and
 * CreateChildControls applies the stored values to a freshly created one. Binding selects data
 * synchronously for PerformDataBinding, and Unbind selects it again for PerformDataUnbinding.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Nirvana.Core.Globalization;
using Nirvana.Core.View;

namespace Nirvana.Web.UI.WebControls
{
    /// <summary>
    /// Data-bound input control made of an editable data control and its read-only twin (shown instead when ReadOnly),
    /// with a required-field validator and the validators of derived controls. It binds one value of its data source
    /// (DataTextField) both ways and can be made read-only or required by feature security (ISecurableControl).
    /// </summary>
    public abstract class SecurableControlBase<TDataControl, TReadOnlyControl> : DataBoundControl, ISecurableControl, ITwoWayBindableControl
        where TDataControl : WebControl, new()
        where TReadOnlyControl : WebControl, new()
    {
        /// <summary>
        /// Created on first access through DataControl and ReadOnlyControl, so a derived factory
        /// override runs at most once per instance.
        /// </summary>
        private TDataControl _dataControl;
        private TReadOnlyControl _readOnlyControl;
        /// <summary>
        /// Stays null until OnCreateValidators runs, or for good if OnCreateRequiredValidator
        /// returns null, so every use checks it.
        /// </summary>
        private BaseValidator _requiredValidator;

        [Category("PropertyChanged")]
        public event EventHandler ValueChanged;

        [Category("PropertyChanged")]
        public event EventHandler ReadOnlyChanged;

        #region child controls
        protected TDataControl DataControl
        {
            get { return _dataControl ?? (_dataControl = OnCreateDataControl()); }
        }

        protected TReadOnlyControl ReadOnlyControl
        {
            get { return _readOnlyControl ?? (_readOnlyControl = OnCreateReadOnlyControl()); }
        }

        /// <summary>
        /// Reading Controls builds the children first, so outside code never sees an empty
        /// collection.
        /// </summary>
        public override ControlCollection Controls
        {
            get
            {
                EnsureChildControls();
                return base.Controls;
            }
        }

        protected virtual TDataControl OnCreateDataControl()
        {
            return new TDataControl();
        }

        protected virtual TReadOnlyControl OnCreateReadOnlyControl()
        {
            return new TReadOnlyControl();
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // the data control must be in the tree before the post data is loaded
            EnsureChildControls();
        }

        protected override void CreateChildControls()
        {
            Controls.Clear();
            // Child IDs derive from the control's own ID, for example "Amount" gives
            // "Amount_data", "Amount_ro" and, from the validator factory, "Amount_req".
            DataControl.ID = ID + "_data";
            ReadOnlyControl.ID = ID + "_ro";
            Controls.Add(DataControl);
            Controls.Add(ReadOnlyControl);
            // Runs after the data control is added and named, since the required validator's
            // ControlToValidate uses DataControl.ID.
            OnCreateValidators();
            // The ValidationGroup, Caption and RequiredErrorMessage setters only touch a validator
            // that already exists, so values stored earlier are applied here to the new one.
            OnRefreshValidationGroup(ValidationGroup);
            OnRefreshValidatorLabels();
            ChildControlsCreated = true;
        }
        #endregion

        #region value
        /// <summary>The value as the data control holds it.</summary>
        protected abstract string ValueText { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract bool IsEmpty { get; }

        /// <summary>Shows the value in the read-only control.</summary>
        protected abstract void UpdateReadOnlyControl(string text);

        protected virtual void OnValueChanged(object sender, EventArgs eventArgs)
        {
            if (ValueChanged != null) ValueChanged(this, eventArgs);
        }

        /// <summary>When true (default) the read-only control shows the value HTML-encoded.</summary>
        [Category("Appearance"), DefaultValue(true)]
        public virtual bool HtmlEncodeLabel
        {
            get { return ViewState["HtmlEncodeLabel"] == null || (bool)ViewState["HtmlEncodeLabel"]; }
            set { ViewState["HtmlEncodeLabel"] = value; }
        }
        #endregion

        #region ReadOnly / Required (ISecurableControl)
        [Category("Behavior"), DefaultValue(false)]
        public virtual bool ReadOnly
        {
            get { return ViewState["ReadOnly"] != null && (bool)ViewState["ReadOnly"]; }
            set
            {
                // Setting the same value again neither writes ViewState nor raises
                // ReadOnlyChanged.
                if (ReadOnly == value) return;
                ViewState["ReadOnly"] = value;
                OnReadOnlyChanged(this, EventArgs.Empty);
            }
        }

        [Category("Validation"), DefaultValue(false)]
        public virtual bool Required
        {
            get { return ViewState["Required"] != null && (bool)ViewState["Required"]; }
            set
            {
                ViewState["Required"] = value;
                // Read-only inputs are never required; Render also disables the validator when the
                // control is disabled.
                if (_requiredValidator != null) _requiredValidator.Enabled = value && !ReadOnly;
            }
        }

        /// <summary>The value as the read-only control shows it (HTML-encoded unless HtmlEncodeLabel is off).</summary>
        protected string ReadOnlyText
        {
            get { return HtmlEncodeLabel ? HttpUtility.HtmlEncode(ValueText) : ValueText; }
        }

        protected virtual void OnReadOnlyChanged(object sender, EventArgs eventArgs)
        {
            UpdateReadOnlyControl(ReadOnlyText);
            if (ReadOnlyChanged != null) ReadOnlyChanged(this, eventArgs);
        }
        #endregion

        #region validation
        /// <summary>Name of the field in validation messages; the control's ID when not set.</summary>
        [Category("Validation"), DefaultValue(""), Localizable(true)]
        public virtual string Caption
        {
            get { return (string)ViewState["Caption"] ?? string.Empty; }
            set
            {
                ViewState["Caption"] = value;
                OnRefreshValidatorLabels();
            }
        }

        [Category("Validation"), DefaultValue(""), Localizable(true)]
        public virtual string RequiredErrorMessage
        {
            get { return (string)ViewState["RequiredErrorMessage"] ?? string.Empty; }
            set
            {
                ViewState["RequiredErrorMessage"] = value;
                OnRefreshValidatorLabels();
            }
        }

        [Category("Behavior"), DefaultValue(""), Themeable(false)]
        public virtual string ValidationGroup
        {
            get { return (string)ViewState["ValidationGroup"] ?? string.Empty; }
            set
            {
                ViewState["ValidationGroup"] = value;
                OnRefreshValidationGroup(value);
            }
        }

        protected string GetCaption()
        {
            // Falls back to the ID when Caption is empty, so the message still names the field.
            return string.IsNullOrEmpty(Caption) ? ID : Caption;
        }

        protected virtual BaseValidator OnCreateRequiredValidator()
        {
            return new RequiredFieldValidator { ID = ID + "_req", ControlToValidate = DataControl.ID };
        }

        protected virtual void OnCreateValidators()
        {
            _requiredValidator = OnCreateRequiredValidator();
            // A derived class that returns null opts out of required validation entirely.
            if (_requiredValidator == null) return;
            _requiredValidator.Text = "*";
            _requiredValidator.Display = ValidatorDisplay.Dynamic;
            _requiredValidator.SetFocusOnError = true;
            _requiredValidator.Enabled = Required && !ReadOnly;
            Controls.Add(_requiredValidator);
        }

        protected virtual void OnRefreshValidationGroup(string validationGroup)
        {
            if (_requiredValidator != null) _requiredValidator.ValidationGroup = validationGroup;
        }

        protected virtual void OnRefreshValidatorLabels()
        {
            // Skipped in design mode; an explicit RequiredErrorMessage wins, otherwise the
            // IsRequired resource is formatted with the caption.
            if (_requiredValidator != null && !DesignMode)
                _requiredValidator.ErrorMessage = string.IsNullOrEmpty(RequiredErrorMessage)
                    ? GlobalizationManager.Format(Resources.Resources.IsRequired, GetCaption())
                    : RequiredErrorMessage;
        }
        #endregion

        #region two-way binding
        /// <summary>Path of the bound property on the data item ("Customer.Name").</summary>
        [Category("Data"), DefaultValue(""), Themeable(false)]
        public virtual string DataTextField
        {
            get { return (string)ViewState["DataTextField"] ?? string.Empty; }
            set { ViewState["DataTextField"] = value; }
        }

        [Category("Data"), DefaultValue(true), Themeable(false)]
        public virtual bool DataTwoWayBinding
        {
            get { return ViewState["DataTwoWayBinding"] == null || (bool)ViewState["DataTwoWayBinding"]; }
            set { ViewState["DataTwoWayBinding"] = value; }
        }

        protected override void PerformSelect()
        {
            // synchronous select; RequiresDataBinding stays true while PerformDataBinding runs
            if (!IsBoundUsingDataSourceID) OnDataBinding(EventArgs.Empty);
            // With a DataSourceID, DataBinding is raised inside the select callback; otherwise it
            // was raised before the select.
            GetData().Select(CreateDataSourceSelectArguments(), data =>
            {
                if (IsBoundUsingDataSourceID) OnDataBinding(EventArgs.Empty);
                PerformDataBinding(data);
            });
            // Cleared only after the callback has bound the data, then the control is marked bound
            // and DataBound is raised.
            RequiresDataBinding = false;
            MarkAsDataBound();
            OnDataBound(EventArgs.Empty);
        }

        /// <summary>Writes the control's value back into the data item of its data source.</summary>
        public virtual void Unbind()
        {
            // Hidden, read-only or one-way controls write nothing back; otherwise the data is
            // selected again and handed to PerformDataUnbinding, which derived classes implement.
            if (DataTwoWayBinding && Visible && !ReadOnly)
                GetData().Select(CreateDataSourceSelectArguments(), PerformDataUnbinding);
        }

        public abstract void PerformDataUnbinding(IEnumerable retrievedData);
        #endregion

        #region rendering
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Utilities.RegisterValidationScript(Page);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Read once so the visibility swap and the validator state agree; the hidden child is
            // not rendered.
            var readOnly = ReadOnly;
            if (readOnly) UpdateReadOnlyControl(ReadOnlyText);
            DataControl.Visible = !readOnly;
            ReadOnlyControl.Visible = readOnly;
            if (_requiredValidator != null) _requiredValidator.Enabled = Required && !readOnly && Enabled;
            base.Render(writer);
        }
        #endregion
    }
}
