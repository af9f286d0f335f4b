/*
 * A label for field captions, styled with a WhiteSmoke background, black text, fill docking and
 * the shared Verdana 8pt font. Each overridden property carries a DefaultValue that matches the
 * constructor, so the designer writes it into generated code only when it has been changed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nirvana.Windows.Forms.Controls
{
    public class ControlLabel : Label
    {
        public ControlLabel()
        {
            BackColor = Color.WhiteSmoke;
            ForeColor = Color.Black;
            Dock = DockStyle.Fill;
            // UICommon.DefaultFont returns a new Font instance on each access.
            Font = Nirvana.Windows.Forms.Controls.UICommon.DefaultFont;
        }

        protected override Padding DefaultMargin
        {
            get
            {
                return new Padding(0, 1, 0, 1);
            }
        }

        protected override Padding DefaultPadding
        {
            get
            {
                // A 6-pixel top padding moves the caption down within its cell.
                return new Padding(0, 6, 0, 0);
            }
        }

        [DefaultValue(typeof(Color), "Black")]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        [DefaultValue(typeof(Color), "WhiteSmoke")]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        [DefaultValue(DockStyle.Fill)]
        public override DockStyle Dock
        {
            get
            {
                return base.Dock;
            }
            set
            {
                base.Dock = value;
            }
        }

        /// <summary>
        /// The description string must stay in step with the font that UICommon.DefaultFont builds,
        /// or the designer will treat the default as changed.
        /// </summary>
        [DefaultValue(typeof(Font), UICommon.DefaultFontDescription)]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }
    }
}
