/*
 * Wraps the standard ASP.NET radio button list in a securable list control and exposes its layout
 * settings by forwarding each property get and set to the inner DataControl after
 * EnsureChildControls. It also supplies the required-field validator that the base control asks
 * for, bound to the inner list rather than to this wrapper.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using Nirvana.Workflow.Configuration;

namespace Nirvana.Web.UI.WebControls
{
	/// <summary>
	/// Radio Button List.
	/// </summary>
	[
	ToolboxData("<{0}:RadioButtonList runat=server></{0}:RadioButtonList>")
	]
	public class RadioButtonList : SecurableListControlBase<global::System.Web.UI.WebControls.RadioButtonList, global::System.Web.UI.WebControls.RadioButtonList>
	{

		#region Propriétés


		/// <summary>
		/// <see cref="DataControl.CellPadding"/>
		/// </summary>
		[DefaultValue( -1 )]
		public int CellPadding
		{
			get
			{
				// EnsureChildControls runs CreateChildControls if it has not run yet, so the child
				// controls exist before DataControl is read or written; every property below
				// follows the same pattern.
				EnsureChildControls();
				return DataControl.CellPadding;
			}
			set
			{
				EnsureChildControls();
				DataControl.CellPadding = value;
			}
		}

		/// <summary>
		/// <see cref="DataControl.CellSpacing"/>
		/// </summary>
		[DefaultValue( -1 )]
		public int CellSpacing
		{
			get
			{
				EnsureChildControls();
				return DataControl.CellSpacing;
			}

			set
			{
				EnsureChildControls();
				DataControl.CellSpacing = value;
			}
		}

		/// <summary>
		/// <see cref="DataControl.RepeatColumns"/>
		/// </summary>
		[DefaultValue( 0 )]
		public int RepeatColumns
		{
			get
			{
				EnsureChildControls();
				return DataControl.RepeatColumns;
			}

			set
			{
				EnsureChildControls();
				DataControl.RepeatColumns = value;
			}
		}

		/// <summary>
		/// <see cref="DataControl.RepeatDirection"/>
		/// </summary>
		[DefaultValue( RepeatDirection.Vertical )]
		public RepeatDirection RepeatDirection
		{
			get
			{
				EnsureChildControls();
				return DataControl.RepeatDirection;
			}
			set
			{
				EnsureChildControls();
				DataControl.RepeatDirection = value;
			}
		}

		/// <summary>
		/// Read-only count of the items in the inner list; DefaultValue(0) is only designer
		/// metadata, as there is no setter.
		/// </summary>
		[DefaultValue( 0 )]
		public int RepeatedItemCount
		{
			get
			{
				EnsureChildControls();
				return DataControl.Items.Count;
			}
		}

		/// <summary>
		/// <see cref="DataControl.RepeatLayout"/>
		/// </summary>
		[DefaultValue( RepeatLayout.Table )]
		public RepeatLayout RepeatLayout
		{
			get
			{
				EnsureChildControls();
				return DataControl.RepeatLayout;
			}
			set
			{
				EnsureChildControls();
				DataControl.RepeatLayout = value;
			}
		}

		/// <summary>
		/// <see cref="DataControl.TextAlign"/>
		/// </summary>
		[DefaultValue( TextAlign.Right )]
		public TextAlign TextAlign
		{
			get
			{
				EnsureChildControls();
				return DataControl.TextAlign;
			}

			set
			{
				EnsureChildControls();
				DataControl.TextAlign = value;
			}
		}

		#endregion

		#region Méthodes
		protected override BaseValidator OnCreateRequiredValidator()
		{
			var validator = new RadioButtonListRequiredValidator();

            // The validator ID is this control's ID plus "_req", so a control with ID "Gender"
            // gets "Gender_req".
            validator.ID = ID + "_req";
			// Targets the inner list's ID, because that inner list is the control that holds the
			// selected value.
			validator.ControlToValidate = DataControl.ID;

			return validator;
		}
		#endregion
	}
}
