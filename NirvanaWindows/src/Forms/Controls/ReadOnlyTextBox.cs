/*
 * A borderless text box with a light background that is read-only and skipped by tabbing; it
 * serves as the display child of the typed text box controls.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nirvana.Windows.Forms.Controls
{
    public class ReadOnlyTextBox : System.Windows.Forms.TextBox
    {
        public ReadOnlyTextBox():base()
        {
            BorderStyle = BorderStyle.None;
            ReadOnly = true;
            TabStop = false;
            TabIndex = 0;
            BackColor = SystemColors.ControlLightLight;
        }
    }
}
