/*
 * Writes the HTML table that surrounds a form control: an optional label row above it and, when
 * the field is required, a second cell holding its validator. BeginRenderControl opens the
 * structure and, for read-only controls, writes a label with the text instead and returns false so
 * the caller skips the control itself; EndRenderControl closes it. Both calls need the same
 * labelText and required values, because the table is opened and closed under the same condition.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Nirvana.Workflow.Configuration;

namespace Nirvana.Web.UI.WebControls
{
	/// <summary>
	/// Utilitaire utilisé par les contrôles pour le rendu en html.
	/// Déclaré comme internal, plus simple à modifier si besoin.
	/// </summary>
	internal static class RenderUtil
	{
		internal static bool BeginRenderControl(
			WebControl originalControl, HtmlTextWriter writer, bool designMode,
			bool required, string labelText, int padding, bool readOnly, string readOnlyText)
		{
			if ( !String.IsNullOrEmpty(labelText) || required)
				writer.Write( "<table border=0 cellspacing=0 cellpadding=0><tr><td nowrap" );

			if ( !String.IsNullOrEmpty(labelText) )
			{
				// When required, the label cell spans both the control cell and the validator cell
				// below it.
				if ( required )
					writer.Write( " colspan=2" );

				// With padding 5 this writes padding-bottom: 5px; read-only mode uses 0.
				writer.Write( " nowrap style=\"padding-bottom: {0}px;\">", readOnly ? 0 : padding );

				new Label {Text = labelText}.RenderControl( writer );

				writer.Write( "</td></tr>" );
				writer.Write( "<tr><td width=\"0%\" nowrap" );
			}

			// Closes whichever td tag is still open: the first one when there is no label,
			// otherwise the one in the second row.
			if (!String.IsNullOrEmpty(labelText) || required)
				writer.Write( ">" );

			if (readOnly)
			{
				// An empty readOnlyText becomes a non-breaking space so the cell still renders;
				// the width is copied from the original control.
				new Label { Width = originalControl.Width, Text = String.IsNullOrEmpty(readOnlyText) ? "&nbsp;" : readOnlyText}
					.RenderControl(writer);
				return false;
			}

			return true;
		}

		internal static void EndRenderControl(
			HtmlTextWriter writer, Control control, bool designMode,
			bool required, string labelText, string errorMessage )
		{
			if ( required )
            {
                writer.Write("</td><td nowrap>&nbsp;");
				// bon, c'est pas une warranty.. mais bon..
				if (designMode)
				{
                    // In design mode a placeholder "*" validator is written, since no real
                    // validator is found there.
                    new RadioButtonListRequiredValidator { Text = "*", ID = ListControlUtil.BuildRequiredValidatorId(control), ControlToValidate = control.ID }.RenderControl(writer );
				}
            }

            // The validator is looked up among the parent's children; if none is found, nothing
            // more is written for it.
            var validator = control.Parent.FindControl(ListControlUtil.BuildRequiredValidatorId(control)) as RequiredFieldValidator;
            if (validator != null)
			{
				validator.ErrorMessage = errorMessage;
                // ErrorMessage is always set; this setting only chooses whether the full message
                // or an asterisk appears inline.
                if (Properties.Settings.Default.ShowValidatorErrorMessageInText)
                {
                    validator.Text = errorMessage;
                }
                else
                {
                    validator.Text = "*";
                }
				// The validator stays enabled only while the field is required.
				validator.Enabled = required;
				validator.RenderControl(writer);
				validator.Visible = false;
			}

			if ( !String.IsNullOrEmpty(labelText) || required )
				writer.Write( "</td></tr></table>" );
		}
	}
}
