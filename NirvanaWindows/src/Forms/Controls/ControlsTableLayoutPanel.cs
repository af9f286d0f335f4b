/*
 * A table layout for caption/value rows. On layout it turns the untouched 2×2 grid of 50% rows and
 * columns into 27-pixel rows, a 200-pixel caption column and a data column that takes the rest of
 * the width. It then sets its own height to the sum of the row heights when every row is absolute.
 * In the designer, each invalidation also enforces the minimum row height and resets columns that
 * are exactly 20 pixels wide.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nirvana.Windows.Forms.Controls
{
    public class ControlsTableLayoutPanel : TableLayoutPanel
    {
        /// <summary>
        /// Pixel height for rows, used both for the initial grid and as the minimum row height in
        /// the designer.
        /// </summary>
        private const int _defaultRowHeight = 27;
        /// <summary>
        /// Pixel width for caption columns at even column indices.
        /// </summary>
        private const int _defaultHeaderColumnWidth = 200;

        protected override Padding DefaultMargin
        {
            get
            {
                return new Padding(0, 2, 0, 2);
            }
        }

        protected override Size DefaultSize
        {
            get
            {
                return new Size(500, 70);
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Base layout runs first; the size fixing that follows matches only the exact all-50%
            // 2×2 pattern, so a table whose styles have been changed is left alone.
            base.OnLayout(levent);

            // for a freash table with 2 columns and 2 rows, first fix row and column sizes
            // in absolute units before starting the layout operation
            if (RowStyles.Count == 2
                && RowStyles[0].SizeType == SizeType.Percent
                && RowStyles[0].Height == 50f
                && RowStyles[1].SizeType == SizeType.Percent
                && RowStyles[1].Height == 50f
                && ColumnStyles.Count == 2
                && ColumnStyles[0].SizeType == SizeType.Percent
                && ColumnStyles[0].Width == 50f
                && ColumnStyles[1].SizeType == SizeType.Percent
                && ColumnStyles[1].Width == 50f
                )
            {
                // Suspend and resume group the eight style changes into a single relayout.
                SuspendLayout();
                RowStyles[0].SizeType = SizeType.Absolute;
                RowStyles[0].Height = _defaultRowHeight;
                RowStyles[1].SizeType = SizeType.Absolute;
                RowStyles[1].Height = _defaultRowHeight;
                ColumnStyles[0].SizeType = SizeType.Absolute;
                ColumnStyles[0].Width = _defaultHeaderColumnWidth;
                ColumnStyles[1].SizeType = SizeType.Percent;
                ColumnStyles[1].Width = 100f;
                ResumeLayout();
            }

            // adjust the table height
            float tableHeight = 0;
            // Example: three absolute rows of 27 give a height of 81. If any row is percent or
            // autosize, the current Height is kept. With no row styles at all, the sum stays 0 and
            // Height is set to 0.
            foreach (RowStyle r in RowStyles)
            {
                if (r.SizeType != SizeType.Absolute)
                {
                    tableHeight = Height;
                    break;
                }

                tableHeight += r.Height;
            }
            // The comparison skips the assignment when the height already matches.
            if (Height != tableHeight)
            {
                Height = (int)tableHeight;
            }
        }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);

            // Runs only in the designer; at run time invalidation never changes styles.
            if (DesignMode)
            {
                ApplyColumnAndRowSizes();
            }
        }

        /// <summary>
        /// Raises absolute rows below 27 to 27 and leaves percent and autosize rows alone. Absolute
        /// columns exactly 20 wide are reset by position. Example: three such columns become 200
        /// px, 100 %, 200 px.
        /// </summary>
        private void ApplyColumnAndRowSizes()
        {
            var changed = false;

            SuspendLayout();

            foreach (RowStyle r in RowStyles)
            {
                if (r.SizeType == SizeType.Absolute && r.Height < _defaultRowHeight)
                {
                    r.Height = _defaultRowHeight;
                    changed = true;
                }
            }

            {
                var index = 0;
                foreach (ColumnStyle c in ColumnStyles)
                {
                    if (c.SizeType == SizeType.Absolute && c.Width == 20)
                    {
                        // Even indices (0, 2, …) count as caption columns and odd indices as data
                        // columns.
                        if (index % 2 == 0)
                        {
                            // header column
                            c.SizeType = SizeType.Absolute;
                            c.Width = _defaultHeaderColumnWidth;
                        }
                        else
                        {
                            // data column
                            c.SizeType = SizeType.Percent;
                            c.Width = 100f;
                        }

                        changed = true;
                    }

                    index++;
                }

                // Passing changed forces a layout only when some style was actually changed.
                ResumeLayout(changed);
            }
        }
    }
}
