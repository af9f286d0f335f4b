/*
 * Wraps an ASP.NET check box in the securable editor base, which holds an editable data control
 * and a disabled read-only copy, and keeps the copy's Checked and Text in step with the editable
 * one. A change posted back from the data control runs through ControlCheckedChanged to
 * OnValueChanged, which mirrors the state. Data binding reads a boolean from the first bound item
 * through DataTextField, and unbinding writes Checked back along the same dotted property path. A
 * required validator demands that the box be ticked, and its base class emits client-side expando
 * attributes, calling ScriptManager by reflection when partial rendering is on.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Web.Compilation;
using System.Web.UI;
using System.Web.UI.WebControls;
using CheckBoxControl = System.Web.UI.WebControls.CheckBox;

namespace Nirvana.Web.UI.WebControls
{	
	/// Public CheckBox
	[ToolboxData("<{0}:CheckBox runat=server></{0}:CheckBox>")]
	public class CheckBox : SecurableControlBase<CheckBoxControl, CheckBoxControl>
	{	
		/// override XML Text Value
		protected override string ValueText { 
			// Serialises as "True" or "False", the format that bool.Parse reads back in the
			// setter.
			get {
				return this.DataControl.Checked.ToString();
			}
			set {
				// bool.Parse accepts "true" or "false" in any letter case and throws for any other
				// text or for null.
				bool isChecked = bool.Parse(value);
				this.DataControl.Checked = isChecked;
			}
		}
		
		/// AutoPostBack
		[ 
			Category("Behavior"),
			DefaultValue(false),
			Themeable(false)
		]
		public virtual bool AutoPostBack {
			get {
				return this.DataControl.AutoPostBack;
			}
			set {
				this.DataControl.AutoPostBack = value;
			}
		}

		#region IsEmpty property

		/// <summary>
		/// Gets a value indicating whether this instance is empty.
		/// </summary>
		/// <value>A <see cref="bool"/> value that is <c>true</c>
		/// if the control has no value; otherwise, <c>false</c>.</value>
	    public override bool IsEmpty
		{
			// A check box always holds a value, checked or not, so it is never reported empty.
			get { return false; }
		}

		#endregion
		
		/// Text
		[Localizable(true),	
			Bindable(true),
			Category("Appearance"),
			DefaultValue("")]
		public virtual string Text {
			get {
				return this.DataControl.Text;
			}
			set {
				// Both controls get the caption, so the read-only view shows the same label.
				this.DataControl.Text = value;
				this.ReadOnlyControl.Text = value;
			}
		}
		
		#region DataContro
		
		/// OnCreateDataControl
		protected override CheckBoxControl OnCreateDataControl ()
		{
			CheckBoxControl control = new CheckBoxControl();
			// Hooking the event at creation means every data control built here reports its
			// changes.
			control.CheckedChanged += new EventHandler(this.ControlCheckedChanged);
			return(control);
		}
		
		/// eventhandler checkbox change
		private void ControlCheckedChanged (object sender, EventArgs e)
		{
			// Routes the change through OnValueChanged so the read-only copy picks up the new
			// state.
			OnValueChanged(this, EventArgs.Empty);
		}
		#endregion		
		#region ReadOnlyControl
		
		/// OnCreateReadOnlyControl		
		protected override CheckBoxControl OnCreateReadOnlyControl ()
		{
			CheckBoxControl control = base.OnCreateReadOnlyControl();
			// Disabled so the copy shows the state but cannot be toggled.
			control.Enabled = false;
			return control;				
		}
		
		/// OnValueChanged
		protected override void OnValueChanged (object sender, EventArgs eventArgs)
		{
		    this.ReadOnlyControl.Checked = this.DataControl.Checked; 
		}	

		#endregion
		#region ValidationControl

		/// update read only control value
		protected override void UpdateReadOnlyControl (string text)
		{
			this.ReadOnlyControl.Checked = this.DataControl.Checked;
		}
		
		/// OnCreateRequiredValidator
		protected override BaseValidator OnCreateRequiredValidator ()
		{
			// Example: a control with ID "Agree" gets a validator "Agree_req" that checks the
			// inner data control, not this wrapper.
			CheckBoxRequiredValidator validator = new CheckBoxRequiredValidator();
			validator.ID = this.ID + "_req";
			validator.ControlToValidate = this.DataControl.ID;
			return validator;
		}
		#endregion
		
		#region properties for DataBindings 

        /// Checked 
        [	
                Browsable(true),
                DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
                Category("Data")
        ]
        public bool Checked {
                get {
                        return this.DataControl.Checked;
                }
                set {
                        this.DataControl.Checked = value;
                }
        }
       
		#region Implementation of IComposableDataBindingContainer
        /// <summary>
        /// Performs the data binding with the retrieved data via a specific data mapping.
        /// </summary>
        /// <param name="retrievedData"> The retrieved data.</param>
		protected override void PerformDataBinding(IEnumerable retrievedData)
		{
			if (retrievedData != null) {
				foreach (object obj in retrievedData)
				{
					// Only the first item is used, because both branches break after it; an empty
					// DataTextField leaves the box unchecked.
					if (DataTextField.Length > 0) {
						object val = Utilities.GetIndexedPropertyValue(obj, DataTextField);
						// Null and DBNull both give false; any other value must be a boxed bool or
						// the cast throws.
						Checked = val != null && !Convert.IsDBNull(val) && (bool)val;
						break;
					} else {
						Checked = false;
						break;
					}
				}
			}
		}
        /// <summary>
        ///  Performs the reverse data binding with the retrieved data via a specific data mapping.
        /// </summary>
        /// <param name="retrievedData"> the data to reverse bind into</param>
        public override void PerformDataUnbinding(IEnumerable retrievedData)
        {
			if (retrievedData != null) {
				foreach (object obj in retrievedData) {
					if (DataTextField.Length > 0) {
						// Example: DataTextField "Order.IsPaid" reads Order from the item, then
						// sets IsPaid on that object to the data control's Checked.
						string[] paths = DataTextField.Split('.');
						object val = obj;
						for (int index = 0; index < paths.Length; index++)
						{
							System.Reflection.PropertyInfo pi = val.GetType().GetProperty(paths[index]); 
							if (index < paths.Length - 1)
							{
								val = pi.GetGetMethod().Invoke(val, null);
							}
							else
							{
								// GetSetMethod returns only a public setter, so a property whose
								// setter is not public is left unchanged.
								if (pi.CanWrite && pi.GetSetMethod() != null)
								{
									// bug 1038 - make sure that it really is writeable..
									pi.GetSetMethod().Invoke(val, new object[] { DataControl.Checked});
								}
							}
						}
						// Only the first item is written back; with an empty DataTextField the
						// loop walks every item and changes nothing.
						break;
					}
				}
			}
        }
        #endregion 
       #endregion
	}

    /// <summary>
    /// Base for validators whose client function needs the validated control's ID as an expando
    /// attribute; it redeclares ControlToValidate and finds out once whether the page uses partial
    /// rendering.
    /// </summary>
    public class CustomValidatorBase : CustomValidator
    {
        [Themeable(false), DefaultValue(""),
        TypeConverter(typeof(ValidatedControlConverter)), IDReferenceProperty]
        public string ControlToValidate { get; set; }

        internal void RegisterExpandoAttribute(string attributeName, string attributeValue)
        {
            // Expandos serve only uplevel browsers that run client validation, so nothing is
            // registered otherwise.
            if (this.RenderUplevel)
            {
                string controlId = this.ClientID;
                if (!this.IsPartialRenderingSupported)
                {
                    this.Page.ClientScript.RegisterExpandoAttribute(controlId, attributeName, attributeValue);
                    return;
                }
                // ScriptManager is looked up by name and called by reflection, so no compile-time
                // reference is needed; the last argument, false, is the encode flag of
                // ScriptManager.RegisterExpandoAttribute.
                Type scriptManagerType = BuildManager.GetType("System.Web.UI.ScriptManager", false);
                scriptManagerType.InvokeMember("RegisterExpandoAttribute",
                    (BindingFlags.Public | BindingFlags.Static | BindingFlags.InvokeMethod),
                    null, null, new object[] { this, controlId, attributeName, attributeValue, false });
            }
        }

        internal bool IsPartialRenderingSupported
        {
            get
            {
                // The result is cached in view state, so the lookup runs once and later calls
                // reuse it, including after postbacks while view state is kept.
                if (!this.PartialRenderingChecked)
                {
                    Type scriptManagerType = BuildManager.GetType("System.Web.UI.ScriptManager", false);
                    if (scriptManagerType != null)
                    {
                        // ScriptManager keeps the page's instance in Page.Items under its own
                        // type; when the page has no script manager, the flag stays false.
                        object scriptManager = this.Page.Items[scriptManagerType];
                        if (scriptManager != null)
                        {
                            PropertyInfo partialRenderingSupportProperty =
                                scriptManagerType.GetProperty("SupportsPartialRendering");
                            if (partialRenderingSupportProperty != null)
                            {
                                object pageSupportsPartialRendering =
                                    partialRenderingSupportProperty.GetValue(scriptManager, null);
                                this.IsPartialRenderingEnabled = (bool)pageSupportsPartialRendering;
                            }
                        }
                    }
                    this.PartialRenderingChecked = true;
                }
                return this.IsPartialRenderingEnabled;
            }
        }

        private bool PartialRenderingChecked
        {
            // A missing or non-bool entry reads as false.
            get { return (this.ViewState["PartialRenderingChecked"] is bool && (bool)this.ViewState["PartialRenderingChecked"]); }
            set { this.ViewState["PartialRenderingChecked"] = value; }
        }

        private bool IsPartialRenderingEnabled
        {
            get { return (this.ViewState["IsPartialRenderingEnabled"] is bool && (bool)this.ViewState["IsPartialRenderingEnabled"]); }
            set { this.ViewState["IsPartialRenderingEnabled"] = value; }
        }
    }

    /// <summary>
    /// Validator that passes only when the target check box is ticked, on the client through
    /// ValidateRequiredCheckBox and on the server through EvaluateIsValid.
    /// </summary>
    public class CheckBoxRequiredValidator : CustomValidatorBase
    {
        public CheckBoxRequiredValidator()
        {
            this.ClientValidationFunction = "ValidateRequiredCheckBox";
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            // Tells the client function which rendered element to inspect.
            this.RegisterExpandoAttribute("controltovalidate", this.GetControlRenderID(this.ControlToValidate));
        }

        protected override bool EvaluateIsValid()
        {
            CheckBoxControl checkBox = this.NamingContainer.FindControl(this.ControlToValidate) as CheckBoxControl;
            // A check box that cannot be found in the naming container counts as valid; otherwise
            // it must be checked, and the CustomValidator's own check, which raises
            // ServerValidate, must also pass.
            return (checkBox == null || checkBox.Checked) && base.EvaluateIsValid();
        }
    }
}
