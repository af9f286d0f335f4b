/*
 * Shows a status message whose color reflects its state: setting InError or InWarning switches
 * ForeColor to the error or warning color, or back to the normal color when false. The getters
 * don't store a state; they compare the current ForeColor with the configured color.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nirvana.Core.View;

namespace Nirvana.Windows.Forms.Controls
{
    [ToolboxItem(false)]
    public class MessageControl : Label, IMessageControl
    {
        /// <summary>
        /// These colors are read only when InError or InWarning is set, so changing one does not
        /// recolor text already shown.
        /// </summary>
        private Color _errorColor = Color.Red;
        private Color _warningColor = Color.DarkGoldenrod;
        private Color _normalColor = Color.Black;

        public MessageControl()
        {
            AutoSize = true;
            Font = UICommon.DefaultFont;
        }

        #region Properties

        /// <summary>
        /// The designer compares this default with the font set in the constructor.
        /// </summary>
        [DefaultValue(typeof (Font), "Verdana; 8pt")]
        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        [Category("Appearance")]
        [DefaultValue(typeof (Color), nameof(Color.Red))]
        public Color ErrorColor
        {
            get { return _errorColor; }
            set { _errorColor = value; }
        }

        [Category("Appearance")]
        [DefaultValue(typeof (Color), "DarkGoldenrod")]
        public Color WarningColor
        {
            get { return _warningColor; }
            set { _warningColor = value; }
        }

        [Category("Appearance")]
        [DefaultValue(typeof (Color), nameof(Color.Black))]
        public Color NormalColor
        {
            get { return _normalColor; }
            set { _normalColor = value; }
        }

        [DefaultValue(typeof (Color), nameof(Color.Black))]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        [DefaultValue(true)]
        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }

        [Browsable(false)]
        [DefaultValue(false)]
        public bool InError
        {
            // Derived from ForeColor: after InError is set true, changing ErrorColor makes this
            // read false until InError is set again.
            get { return ForeColor == _errorColor; }
            set
            {
                if (value)
                    ForeColor = _errorColor;
                else
                    ForeColor = _normalColor;
            }
        }

        [Browsable(false)]
        [DefaultValue(false)]
        public bool InWarning
        {
            // Setting InWarning true after InError true replaces red with the warning color, so
            // InError then reads false.
            get { return ForeColor == _warningColor; }
            set
            {
                if (value)
                    ForeColor = _warningColor;
                else
                    ForeColor = _normalColor;
            }
        }

        #region IMessageControl Members

        /// <summary>
        /// Forwards the interface member to the label's own Visible.
        /// </summary>
        bool IMessageControl.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        #endregion

        #endregion
    }
}
