/*
 * Builds the pieces shared by the diagnostic views: columns appended to a HoverGrid, and the
 * "groupview" table layout with its header row, label cells and line-break rows. Each column
 * helper creates a field, adds it to the grid's Columns and, for bound fields, hands it back so
 * callers can adjust it. Template columns render a field through BoolImageTemplate,
 * EvenLogTypeImageTemplate or RestrictTextTemplate, each built around the data field name.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Nirvana.Web.UI.WebControls.Diagnostics;

namespace Nirvana.Web.UI.WebControls
{
    internal static class DiagnosticControlUtil
    {
        internal static BoundField AppendBoundField(HoverGrid grid, String dataField, String headerText)
        {
            // Sorts by the same field it shows; for example, "UserId" both binds and sorts by
            // "UserId".
            return AppendBoundField(grid, dataField, dataField, headerText);
        }

        internal static BoundField AppendBoundField(HoverGrid grid, String dataField, String sortExpression, String headerText)
        {
            var boundField = new BoundField();
            boundField.DataField = dataField;
            boundField.SortExpression = sortExpression;
            boundField.HeaderText = headerText;

            // Columns appear in the order the helpers are called.
            grid.Columns.Add(boundField);

            return boundField;
        }

        internal static void AppendBoolImageField(HoverGrid grid, String dataField, String headerText)
        {
            var templateField = new TemplateField();
            // Each row renders this data field through the template rather than as plain text.
            templateField.ItemTemplate = new BoolImageTemplate(dataField);
            templateField.HeaderText = headerText;

            grid.Columns.Add(templateField);
        }

        internal static void AppendEvenLogImageField(HoverGrid grid, String dataField, String headerText)
        {
            var templateField = new TemplateField();
            templateField.ItemTemplate = new EvenLogTypeImageTemplate(dataField);
            templateField.HeaderText = headerText;

            grid.Columns.Add(templateField);
        }

        internal static void AppendRestrictTextField(HoverGrid grid, String dataField, String headerText, int maxErrorMessageTextLength)
        {
            var templateField = new TemplateField();
            // Passes the length limit to the template that renders the text.
            templateField.ItemTemplate = new RestrictTextTemplate(dataField, maxErrorMessageTextLength);
            templateField.HeaderText = headerText;

            grid.Columns.Add(templateField);
        }


        #region Groupview Table

        internal static HtmlTable CreateGroupViewTable(String id)
        {
            var groupViewTable = new HtmlTable();
            groupViewTable.ID = id;
            groupViewTable.Border = 0;
            // The CSS class ties the table to the "groupview" styles, and the header and label
            // cells use related classes.
            groupViewTable.Attributes["class"] = "groupview";

            return groupViewTable;
        }

        internal static HtmlTableRow CreateGroupViewHeader(HtmlTable groupViewTable, String headerText)
        {
            var groupViewHeaderTableRow = new HtmlTableRow();
            // The row is appended, so the header sits below any rows already in the table.
            groupViewTable.Rows.Add(groupViewHeaderTableRow);

            var groupViewHeaderTableCell = new HtmlTableCell("th");
            // Spans four columns, so the header covers a four-column layout.
            groupViewHeaderTableCell.ColSpan = 4;
            groupViewHeaderTableCell.Attributes["class"] = "groupview-header";
            groupViewHeaderTableRow.Cells.Add(groupViewHeaderTableCell);

            Label groupViewHeaderLabel = new Label();
            groupViewHeaderLabel.Text = headerText;
            groupViewHeaderTableCell.Controls.Add(groupViewHeaderLabel);

            return groupViewHeaderTableRow;
        }

        internal static HtmlTableCell CreateLabel(HtmlTableRow row, String labelId, String labelText)
        {
            var labelTableCell = new HtmlTableCell();
            labelTableCell.Attributes["class"] = "norvotor-border";
            row.Cells.Add(labelTableCell);

            var label = new Label();
            // The label gets the caller's ID so it can be found later; its cell carries the
            // bordered style class.
            label.ID = labelId;
            label.Text = labelText;
            labelTableCell.Controls.Add(label);

            return labelTableCell;
        } 

        #endregion



        /// <summary>
        /// Adds a one-cell row holding a literal break tag to space out sections of the table.
        /// </summary>
        internal static void CreateLineBreak(HtmlTable table)
        {
            var lineBreakTableRow = new HtmlTableRow();
            table.Rows.Add(lineBreakTableRow);

            var lineBreakTableCell = new HtmlTableCell();
            lineBreakTableRow.Cells.Add(lineBreakTableCell);
            lineBreakTableCell.Controls.Add(new LiteralControl("<br/>"));
        }
    }
}
