/*
 * Shared UI constants: a default control width and the Verdana 8pt font, given both as a Font and
 * as a description string for DefaultValue attributes.
 */
using System.Drawing;

namespace Nirvana.Windows.Forms.Controls
{
    internal static class UICommon
    {
        public const int DefaultNormalControlWidth = 162;

        public const string DefaultFontDescription = "Verdana; 8pt";

        public static Font DefaultFont
        {
            get 
            { 
                return new Font("Verdana", 8, GraphicsUnit.Point);
            }
        }
    }
}
