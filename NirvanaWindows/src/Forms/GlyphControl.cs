/*
 * A label, hidden from the toolbox, that shows a one-character field marker. Setting GlyphType
 * sets both the text and the colour. None clears the text, RequiredIndicator shows a gray "*",
 * RequiredAndMissing a red "*", and Invalid a red "?".
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nirvana.Windows.Forms.Controls;

namespace Nirvana.Windows.Forms
{
    [ToolboxItem(false)]
    public class GlyphControl : Label
    {
        public const int DefaultWidth = 12;

        private GlyphType _glyphType;

        public GlyphControl()
        {
            TextAlign = ContentAlignment.TopLeft;
            ForeColor = Color.Red;
            Font = Nirvana.Windows.Forms.Controls.UICommon.DefaultFont;
            Padding = new Padding(0, 3, 0, 0);
        }

        public GlyphType GlyphType
        {
            get { return _glyphType; }
            set
            {
                _glyphType = value;
                // A value that matches no case is stored but leaves Text and ForeColor as they
                // were.
                switch (_glyphType)
                {
                    case GlyphType.None:
                        // None clears only the text; ForeColor keeps whatever colour the previous
                        // glyph set.
                        Text = null;
                        break;

                    case GlyphType.RequiredIndicator:
                        Text = "*";
                        ForeColor = Color.Gray;
                        break;

                    case GlyphType.RequiredAndMissing:
                        Text = "*";
                        ForeColor = Color.Red;
                        break;

                    case GlyphType.Invalid:
                        Text = "?";
                        ForeColor = Color.Red;
                        break;
                }
            }
        }

        /// <summary>
        /// The DefaultValue uses UICommon's description string so the designer leaves the shared
        /// font out of generated code.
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
