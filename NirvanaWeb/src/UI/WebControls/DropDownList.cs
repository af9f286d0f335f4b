/*
 * Wraps an ASP.NET drop-down list in the securable list base and adds a plain label for read-only
 * mode. The label shows the selected item's text in place of the read-only list, unless
 * ReadonlyAsDropDown keeps the disabled read-only list on screen. CreateChildControls adds the
 * label after the base children. OnReadOnlyChanged switches between the label and the read-only
 * list and copies the selected text, and PerformDataBinding refreshes that text after items are
 * rebound. Border and selected-index properties go straight to the editable list.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Nirvana.Web.UI.WebControls
{
	public class DropDownList : SecurableListControlBase<System.Web.UI.WebControls.DropDownList, System.Web.UI.WebControls.DropDownList>
	{
		/// <summary>
		/// Created with the control and hidden at first; it joins Controls only in
		/// CreateChildControls.
		/// </summary>
		protected Label ReadonlyLabel = new Label();

		public DropDownList()
		{
			ReadonlyLabel.Visible = false;
		}


		[Browsable(false)]
		public System.Drawing.Color BorderColor
		{
			get { return DataControl.BorderColor; }
			// The getter reads only the editable list, while the setter writes the colour to both
			// lists.
			set { DataControl.BorderColor = value; ReadOnlyControl.BorderColor = value; }
		}

		[Browsable(false)]
		public override BorderStyle BorderStyle
		{
			get { return DataControl.BorderStyle; }
			set { DataControl.BorderStyle = value; }
		}

		[Browsable(false)]
		public override Unit BorderWidth
		{
			get { return DataControl.BorderWidth; }
			set { DataControl.BorderWidth = value; }
		}


		[DefaultValue(0)]
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int SelectedIndex
		{
			get
			{
				return this.DataControl.SelectedIndex;
			}
			set
			{
				this.DataControl.SelectedIndex = value;
			}
		}


		protected override BaseValidator OnCreateRequiredValidator()
		{
			return new DropDownListRequiredValidator
			{
				ID = this.ID + "_req",
				ControlToValidate = this.DataControl.ID
			};
		}

		protected override void OnReadOnlyChanged(object sender, EventArgs eventArgs)
		{
			base.OnReadOnlyChanged(sender, eventArgs);
			bool readOnly = this.ReadOnly;
            // The label replaces the read-only list only when ReadonlyAsDropDown is false; with no
            // selected item its text is emptied rather than left from an earlier selection.
            if (readOnly && ReadonlyAsDropDown == false)
			{
                this.ReadOnlyControl.Visible = false;
				ReadonlyLabel.Visible = true;
                if (this.ReadOnlyControl.SelectedItem != null)
					ReadonlyLabel.Text = this.ReadOnlyControl.SelectedItem.Text;
				else
					this.ReadonlyLabel.Text = string.Empty;
			}
			else
				this.ReadonlyLabel.Visible = false;
		}

		protected override void PerformDataBinding(IEnumerable retrievedData)
		{
			base.PerformDataBinding(retrievedData);
			// Rebinding can change the selection, so a visible label takes its text again from
			// SelectedItem, which reads the read-only list while ReadOnly is true.
			if (this.ReadonlyLabel.Visible && this.SelectedItem != null)
				this.ReadonlyLabel.Text = this.SelectedItem.Text;
		}

		protected override void CreateChildControls()
		{
			base.CreateChildControls();
			this.ReadonlyLabel.ID = this.ID + "_rol";
			this.ReadonlyLabel.Font.Name = this.Font.Name;
			this.ReadonlyLabel.BorderWidth = 0;
			this.ReadonlyLabel.Width = this.Width;
            // Visibility here follows ReadOnly alone; OnReadOnlyChanged also weighs
            // ReadonlyAsDropDown.
            this.ReadonlyLabel.Visible = this.ReadOnly;
            this.Controls.Add(this.ReadonlyLabel);
		}

		[Category("Data")]
		[DefaultValue("")]
        [Description("Show a dropdown as Readonly Control")]
		public bool ReadonlyAsDropDown
		{
			get
			{
				// A value never stored in ViewState reads as false.
				if (this.ViewState["ReadonlyAsDropDown"] == null)
					return false;
				return (bool)this.ViewState["ReadonlyAsDropDown"];
			}

			set
			{
				this.ViewState["ReadonlyAsDropDown"] = value;
				this.OnRefreshValidatorLabels();
			}
		}
	}
}
