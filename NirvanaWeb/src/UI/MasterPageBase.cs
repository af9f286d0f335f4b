/*
 * Supplies a base master page that routes toolbar buttons, image buttons and an optional TreeView
 * or Menu to one ActionClicked event, and shows status by colouring the Msg box. Derived masters
 * provide the actual controls by overriding Msg, MasterMenuPlaceHolder, Form and the toolbar
 * arrays. On load it wires those handlers and subscribes to the page's PreRenderComplete. There,
 * when control security is enabled in settings, it walks visible content placeholders and hides,
 * disables or marks required each control carrying a Feature attribute, based on feature
 * properties fetched from AuthorizationManager and cached per feature name.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Nirvana.Core.Common;
using Nirvana.Core.Globalization;
using Nirvana.Core.Security;
using Nirvana.Core.View;

namespace Nirvana.Web.UI
{
	/// <summary>
	/// One instance exists per request, so the handler wiring and the feature cache below last only
	/// for that request.
	/// </summary>
	public abstract class MasterPageBase : MasterPage
	{
		/// <summary>
		/// Maps normalized feature names to their security properties so each distinct feature is
		/// fetched once per request; null results are not stored.
		/// </summary>
		private readonly Hashtable _featureProperties = new Hashtable();

		/// <summary>
		/// Status colours are read from settings when the master is constructed; InError and
		/// InWarning compare Msg's current BackColor against them.
		/// </summary>
		protected System.Drawing.Color ErrorColor = Nirvana.Core.Properties.Settings.Default. ErrorColor;
		protected System.Drawing.Color NormalColor = Nirvana.Core.Properties.Settings.Default. NormalColor;
		protected System.Drawing.Color WarningColor = Nirvana.Core.Properties.Settings.Default. WarningColor;
        private PlaceHolder _masterMenuPlaceHolder;
        private PageBase _pageBase;

	    /// <summary>
	    /// Must be set, and its Secured must be true, before PreRenderComplete, or no control
	    /// security is applied.
	    /// </summary>
	    protected internal PageBase PageBase
	    {
	        get
	        {
	            return _pageBase;
	        }
	        set
	        {
	            _pageBase = value;
	        }
	    }

        /// <summary>
        /// Every derived master must supply this box; OnLoad and the InError and InWarning
        /// properties dereference it without a null check.
        /// </summary>
        public abstract TextBox Msg{get;}

		public bool InError
		{
			// Both flags share Msg.BackColor, so setting one overrides the other. Example:
			// InWarning = true and then InError = false leaves NormalColor, and InWarning then
			// reads false.
			get{return Msg.BackColor == ErrorColor;}
			set{Msg.BackColor = (value? ErrorColor :NormalColor);}
		}

		public bool InWarning
		{
			get{return Msg.BackColor == WarningColor;}
			set{Msg.BackColor = (value? WarningColor :NormalColor);}
		}

		/// <summary>
		/// Returns the menu only when the placeholder holds exactly one child and that child is a
		/// WebControl; zero or several children give null.
		/// </summary>
		public WebControl MasterMenu
		{
            get
            {
                if (_MasterMenuPlaceHolder != null && _MasterMenuPlaceHolder.Controls.Count == 1)
                    return _MasterMenuPlaceHolder.Controls[0] as WebControl;
                else
                    return null;
            }
		}

        private PlaceHolder _MasterMenuPlaceHolder
        {
            get
            {
                // Caches the override's result once it is non-null; while the override returns
                // null, it is asked again on every access.
                if (_masterMenuPlaceHolder == null)
                    _masterMenuPlaceHolder = MasterMenuPlaceHolder;

                return _masterMenuPlaceHolder;
            }
        }

		/// <summary>
		/// Default null means no menu; the menu features then do nothing.
		/// </summary>
		protected virtual PlaceHolder MasterMenuPlaceHolder
		{
			get{return null;}
		}

		/// <summary>
		/// Default null disables the security walk in OnSecureControls(); a derived master must
		/// return its form for that walk to run.
		/// </summary>
		public virtual HtmlForm Form
		{
			get {return null;}
		}

        public bool EnableMenu
		{
			// With no menu, the menu reads as enabled, and setting the value is ignored; the same
			// holds for MenuVisible.
			get {return (MasterMenu == null ? true : MasterMenu.Enabled);}
			set 
            {
                if (MasterMenu != null)
                    MasterMenu.Enabled = value;
            }

		}

        public bool MenuVisible
		{
			get {return (MasterMenu == null ? true : MasterMenu.Visible);}
			set 
            {
                if (MasterMenu != null)
                    MasterMenu.Visible = value;
            }

		}

		public virtual WebControl HelpControl
		{
			get {return null;}
		}

		/// <summary>
		/// A new empty array is returned on each call by default; OnLoad and the lookup methods
		/// below iterate whatever the override returns.
		/// </summary>
		public virtual System.Web.UI.WebControls.Button[] ToolBarButtons
		{
			get {return new System.Web.UI.WebControls.Button[]{};}
		}

		public virtual System.Web.UI.WebControls.ImageButton[] ToolBarImageButtons
		{
			get {return new System.Web.UI.WebControls.ImageButton[]{};}
		}

		/// <summary>
		/// Resolves an id of the form name[index] to a toolbar button. Example: "save[2]" splits on
		/// the brackets into {"save", "2"}, and index 2 selects ToolBarButtons[2] when that exists.
		/// "[2]" gives one part and "a[1][2]" gives three, so both return null.
		/// </summary>
		internal System.Web.UI.WebControls.Button ToolbarButtonOf(string id)
		{
			System.Web.UI.WebControls.Button result = null;
			if (this.ToolBarButtons.Length > 0 && id != null)
			{
				string[] s = id.Split(new string[]{"[","]"}, StringSplitOptions.RemoveEmptyEntries);
				if (s.Length == 2)
				{
					int index = GlobalizationManager.ParseInt(s[1]);
					// An index at or past the array length returns null rather than throwing.
					if (index < this.ToolBarButtons.Length )
						result = this.ToolBarButtons[index];
				}
			}
			return result;
		}

		/// <summary>
		/// Same bracket parsing as ToolbarButtonOf, applied to the image-button array.
		/// </summary>
		internal System.Web.UI.WebControls.ImageButton ToolbarImageButtonOf(string id)
		{
			System.Web.UI.WebControls.ImageButton result = null;
			if (this.ToolBarImageButtons.Length > 0 && id != null)
			{
				string[] s = id.Split(new string[]{"[","]"}, StringSplitOptions.RemoveEmptyEntries);
				if (s.Length == 2)
				{
					int index = GlobalizationManager.ParseInt(s[1]);
					if (index < this.ToolBarImageButtons.Length )
						result = this.ToolBarImageButtons[index];
				}
			}
			return result;
		}

		#region OnLoad
		protected override void OnLoad(EventArgs e)
		{
			// Lets a client-side CanSubmit function decide whether the form posts; a false return
			// cancels the submit.
			Page.Form.Attributes["onsubmit"] = "return CanSubmit();";
			// Deferring security to PreRenderComplete means the walk sees the control tree after
			// all page and control event handlers have changed it.
			Page.PreRenderComplete += ContentPage_PreRenderComplete;
            Utilities.SetCultureInfo();
			// Handlers are attached on each request because page objects are rebuilt every time.
			// Load runs before postback events are raised, so clicks on this request still reach
			// the handlers. Null entries in the arrays are skipped.
			foreach (System.Web.UI.WebControls.Button b in this.ToolBarButtons)
			{
				if(b != null)
					b.Click += new EventHandler(MasterPageButton_Click);
			}

			foreach (System.Web.UI.WebControls.ImageButton b in this.ToolBarImageButtons)
			{
				if(b != null)
					b.Click += new ImageClickEventHandler(MasterPageImageButton_Click);
			}
			// Only a TreeView or a Menu gets wired; any other menu control raises no actions.
			if (this.MasterMenu != null)
			{
				if (this.MasterMenu is System.Web.UI.WebControls.TreeView)
					((System.Web.UI.WebControls.TreeView)MasterMenu).SelectedNodeChanged += new EventHandler(MasterMenu_SelectedNodeChanged);
				else if (this.MasterMenu is System.Web.UI.WebControls.Menu)
					((System.Web.UI.WebControls.Menu)MasterMenu).MenuItemClick += new MenuEventHandler(MasterMenu_MenuItemClick);
			}
			// Resets the message colour only on the first request, so an error or warning colour
			// set before a postback survives it.
			if (this.IsPostBack == false)
				this.Msg.BackColor = NormalColor;
			base.OnLoad(e);
		}
		#endregion
		
		#region Event Handlers
		/// <summary>
		/// Image clicks are forwarded to the same path as plain buttons, so both use
		/// CommandArgument as the action name.
		/// </summary>
		private void MasterPageImageButton_Click(object sender, ImageClickEventArgs e)
		{
            using (Tracing.NewTraceInputs(sender, e))
            {
                MasterPageButton_Click(sender, e);
            }
		}

		protected void MasterPageButton_Click(object sender, EventArgs e)
		{
            using (Tracing.NewTraceInputs(sender, e))
            {

                IButtonControl button = sender as System.Web.UI.WebControls.IButtonControl;
                if (button != null)
                {
                    string id = button.CommandArgument;
                    // A button's CommandArgument is passed on unchanged, brackets included; an
                    // empty argument raises nothing.
                    if (id != null && id.Length > 0)
                        this.OnActionClicked(id);
                }
            }
		}

		private void MasterMenu_SelectedNodeChanged(object sender, EventArgs e)
		{
            using (Tracing.NewTraceInputs(sender, e))
            {

                System.Web.UI.WebControls.TreeView treeView = sender as System.Web.UI.WebControls.TreeView;
                if (treeView != null)
                {
                    // Menu values have their square brackets removed before raising the action.
                    // For example, "[Save]" becomes "Save", unlike button arguments.
                    string id = treeView.SelectedNode.Value; 
                    if (id != null && id.Length > 0)
                    {
                        id = id.Replace("[", "").Replace("]", "");
                        this.OnActionClicked(id);
                    }
                }
            }
		}
		
		private void MasterMenu_MenuItemClick(object sender, MenuEventArgs e)
		{
            using (Tracing.NewTraceInputs(sender, e))
            {

                string id = e.Item.Value;
                if (id != null && id.Length > 0)
                {
                    id = id.Replace("[", "").Replace("]", "");
                    this.OnActionClicked(id);
                }
            }
		}
		#endregion

		#region Control Methods
		/// <summary>
		/// Only a visible placeholder that has children counts as content to secure; empty or
		/// hidden ones are descended into instead.
		/// </summary>
		private bool IsContent(Control control)
		{
			ContentPlaceHolder placeholder = control as ContentPlaceHolder;
            return placeholder != null &&
				placeholder.Visible &&
				placeholder.HasControls();
		}
		#endregion

		#region Feature based Security
		private IFeatureProperties ResourceSecurityPropertiesFor(string feature)
		{
            using (Tracing.NewTraceInputs(feature))
            {

                // The name is normalized first so that variants of the same feature share one
                // cache entry.
                feature = GlobalizationManager.StringOf(feature);

                IFeatureProperties properties = this._featureProperties[feature] as IFeatureProperties;
                // A null from AuthorizationManager is stored, but the next read still finds null
                // and asks again.
                if (properties == null)
                {
                    properties = AuthorizationManager.GetSecurityPropertiesForFeature( feature);
                    this._featureProperties[feature] = properties;
                }
                return properties;
            }
		}

        protected virtual void OnSecureControl(HtmlControl control, IFeatureProperties properties)
		{
            using (Tracing.NewTraceInputs(control, properties))
            {

                // Called only for visible controls, so this assignment can hide a control but
                // never reveal one. Disabled is set only when the control stays visible.
                control.Visible = properties.Visible;
                if (control.Visible)
                    control.Disabled = properties.Action == ActionType.ReadOnly;
            }
		}

        protected virtual void OnSecureControl(WebControl control, IFeatureProperties rsp)
		{
            using (Tracing.NewTraceInputs(control, rsp))
            {

                control.Visible = rsp.Visible;
                // Controls that are already disabled are left alone; otherwise any action other
                // than ReadWrite disables them.
                if (control.Visible && control.Enabled)
                {
                    control.Enabled = (rsp.Action == ActionType.ReadWrite);
                    // Required is set only on enabled controls that implement ISecurableControl;
                    // it is never cleared here.
                    if (control.Enabled && rsp.Mandatory)
                    {
                        ISecurableControl securableControl = control as ISecurableControl;
                        if (securableControl != null)
                            securableControl.Required = rsp.Mandatory;
                    }
                }
            }
		}

	    /// <summary>
	    /// Controls that are neither WebControl nor HtmlControl, and all of their children, are not
	    /// visited by this walk.
	    /// </summary>
	    protected virtual void OnSecureControls(ControlCollection controls)
		{
            using (Tracing.NewTraceInputs(controls))
            {
                foreach (Control c in controls)
                {
                    WebControl webControl = c as WebControl;
                    if (webControl != null)
                    {
                        SecureWebControl(webControl);
                    }
                    else
                    {
                        HtmlControl htmlControl = c as HtmlControl;
                        if (htmlControl != null)
                        {
                            SecureHtmlControl(htmlControl);
                        }
                    }
                }
            }
		}

	    private void SecureHtmlControl(HtmlControl htmlControl)
        {
            // A hidden control or parent ends the walk for that branch, so hidden subtrees are
            // never secured.
            if (htmlControl.Visible && htmlControl.Parent.Visible)
            {
                // Controls without a Feature attribute are not changed themselves, but their
                // visible children are still walked.
                bool propagate = !String.IsNullOrEmpty( htmlControl.Attributes[ "Feature" ] );
                if (propagate)
                {
                    OnSecureControl(htmlControl, this.ResourceSecurityPropertiesFor(htmlControl.Attributes["Feature"]));
                }
                // Rechecked because securing this control may just have hidden it.
                if (htmlControl.Visible && htmlControl.HasControls())
                {
                    if (propagate)
                    {
                        // Children are tagged before they are secured, so a child without its own
                        // Feature inherits the parent's rule when the recursion reaches it.
                        PropagateFeatureToChildControls(htmlControl.Attributes["Feature"], htmlControl.Controls );
                    }
                    this.OnSecureControls(htmlControl.Controls);
                }
            }
        }

	    private void SecureWebControl(WebControl webControl)
        {
            if (webControl.Visible && webControl.Parent.Visible)
            {
                bool propagate = !String.IsNullOrEmpty( webControl.Attributes[ "Feature" ] );
                if (propagate)
                {
                    OnSecureControl(webControl, this.ResourceSecurityPropertiesFor(webControl.Attributes["Feature"]));
                }
                if (webControl.Visible && webControl.HasControls())
                {
                    if (propagate)
                    {
                        PropagateFeatureToChildControls( webControl.Attributes[ "Feature" ], webControl.Controls );
                    }
                    this.OnSecureControls(webControl.Controls);
                }
            }
        }

        private void PropagateFeatureToChildControls( string feature, ControlCollection controls )
        {
            foreach( Control c in controls )
            {
                AttributeCollection attributes = RetrieveAttributeCollection( c );
                // An existing Feature on a child is kept, so the closest ancestor's feature wins;
                // controls with no attribute collection are skipped.
                if( attributes != null && String.IsNullOrEmpty( attributes[ "Feature" ] ) )
                {
                    attributes[ "Feature" ] = feature;
                }
            }
        }

	    private AttributeCollection RetrieveAttributeCollection(Control control)
        {
            WebControl wc = control as WebControl;
            if( wc != null )
            {
                return wc.Attributes;
            }
            HtmlControl hc = control as HtmlControl;
            if( hc != null )
            {
                return hc.Attributes;
            }
            return null;
        }

        /// <summary>
        /// Searches the form depth-first for content placeholders. Once one is found, its children
        /// are secured and the search does not descend further into it by this route.
        /// </summary>
        private void SecureContent( ControlCollection controls )
        {
            foreach( Control c in controls )
            {
                if (IsContent(c))
                {
                    this.OnSecureControls(c.Controls );
                }
                else if (c.HasControls())
                {
                    this.SecureContent(c.Controls);
                }
            }
        }

        public virtual void OnSecureControls()
        {
            using (Tracing.NewTraceInputs())
            {
                if (this.Form != null)
                {
                    // Both PageBase and its Secured flag must be set; otherwise the walk is
                    // skipped silently.
                    if (this.PageBase != null && this.PageBase.Secured) 
                    {
                        SecureContent(this.Form.Controls);
                    }
                }
            }
        }
    	#endregion

		#region Extended Page Events
        /// <summary>
        /// The feature property association ( control security ) has not been performed yet.
        /// </summary>
		protected virtual void OnBeforeSecureControls()
		{
            using (Tracing.NewTraceInputs())
            {

                // Optional implementation
            }
		}

        /// <summary>
        /// The feature property association ( control security ) has been performed.
        /// </summary>
		protected virtual void OnAfterSecureControls()
		{
            using (Tracing.NewTraceInputs())
            {
            }
		}
		#endregion

		#region Event Handling
		private void ContentPage_PreRenderComplete(object sender, EventArgs e)
		{
            using (Tracing.NewTraceInputs(e))
            {
                // The setting is checked on every request; when it is off, the before and after
                // hooks are skipped too.
                if (Nirvana.Core.Properties.Settings.Default.UsesControlSecurity)
                {
                    OnBeforeSecureControls();
                    OnSecureControls();
                    OnAfterSecureControls();
                }
            }
		}

		/// <summary>
		/// Carries only the action name; subscribers tell actions apart by that string.
		/// </summary>
		public event EventHandler<ActionClickEventArgs> ActionClicked;

		protected void OnActionClicked(string actionName)
		{
			using (Tracing.NewTraceInputs(actionName))
			{
				// With no subscribers, clicks are ignored without error.
				if (this.ActionClicked != null)
					this.ActionClicked(this, new ActionClickEventArgs(actionName));
			}
		}
		#endregion
	}
}
