/*
 * Renders error text held in a text box. Empty text renders nothing, and text without line breaks
 * renders as a single-line box. Text whose lines outnumber Rows (or 2 when Rows is 0) renders as a
 * multi-line box; otherwise each line becomes its own HTML-encoded label followed by a line break.
 */
using System;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;


namespace Nirvana.Web.UI.WebControls
{
    public class ErrorTextBox : System.Web.UI.WebControls.TextBox 
    {
        protected override void Render(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(Text))
            {
                if (this.Text.Contains(Environment.NewLine))
                {
                    string[] errLines = this.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    // Example: with Rows 0 and three non-empty lines, 3 > 2 selects the multi-line
                    // box, while two lines give two labels; empty lines from consecutive newlines
                    // are dropped before counting.
                    if (errLines.Length > (this.Rows == 0 ? 2 : this.Rows))
                    {
                        this.TextMode = TextBoxMode.MultiLine;
                        base.Render(writer);
                    }
                    else
                    {
                        foreach (string errLine in errLines)
                        {
                            Label lbl = new Label();
                            lbl.Text = System.Web.HttpUtility.HtmlEncode(errLine);
                            lbl.SkinID = this.SkinID;
                            // Each label copies the box's inline styles, skin and colours, so the
                            // lines keep the box's look.
                            foreach (string style in this.Style.Keys)
                            {
                                lbl.Style.Add(style, this.Style[style]);
                            }
                            lbl.ForeColor = this.ForeColor;
                            lbl.BackColor = this.BackColor;

                            lbl.RenderControl(writer);
                            writer.WriteBreak();
                        }
                    }
                }
                else
                {
                    this.TextMode = TextBoxMode.SingleLine;
                    base.Render(writer);
                }
            }
        }
    }
}
