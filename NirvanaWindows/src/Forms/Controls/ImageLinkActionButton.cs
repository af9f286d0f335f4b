/*
 * Places a picture and a link label side by side so they act as one action button, and a click on
 * either raises a single ActionClick carrying ActionName. OnLayout puts the picture at the left
 * edge and the label straight after it, both centred vertically on the taller of the two.
 * RefreshToolTip is run whenever the ToolTip, Text or ToolTipText changes, so the three can be set
 * in any order. Colour and link behaviour settings are passed through to the children.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Nirvana.Core.View;

namespace Nirvana.Windows.Forms.Controls
{
    [ToolboxItem(false)]
    public class ImageLinkActionButton : ContainerControl, IActionControl
    {
        private PictureBox _pictureBox;
        private LinkLabel _linkLabel;

        public ImageLinkActionButton()
        {
            SuspendLayout();

            // Without this style, assigning Color.Transparent to BackColor below throws an
            // ArgumentException.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            _pictureBox = new PictureBox();
            _pictureBox.Cursor = Cursors.Hand;
            _pictureBox.BackColor = Color.Transparent;
            // Both children share one handler. A click on the container's empty area is not wired
            // to it and raises no ActionClick.
            _pictureBox.Click += _control_Click;
            _linkLabel = new LinkLabel();
            _linkLabel.AutoSize = true;
            _linkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
            _linkLabel.BackColor = Color.Transparent;
            _linkLabel.LinkColor = Color.FromArgb(0, 51, 153);
            _linkLabel.Click += _control_Click;

            BackColor = Color.Transparent;

            Controls.Add(_pictureBox);
            Controls.Add(_linkLabel);

            ResumeLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Layout can run before both children exist, so nothing is placed until they do.
            if (_pictureBox != null && _linkLabel != null)
            {
                // Both are centred on the taller child. With a 16-pixel image and a 13-pixel
                // label, the picture's y is (0+1)/2 = 0 and the label's y is (3+1)/2 = 2. The
                // label's x equals the picture width, which is 0 with no image.
                int maxHeight = Math.Max(_pictureBox.Height, _linkLabel.Height);
                _pictureBox.Location = new Point(0, ((maxHeight - _pictureBox.Height + 1) / 2));
                _linkLabel.Location = new Point(_pictureBox.Width, ((maxHeight - _linkLabel.Height + 1) / 2));
            }
        }

        private void _control_Click(object sender, System.EventArgs e)
        {
            if (ActionClick != null)
            {
                ActionClick(this, new ActionClickEventArgs(ActionName));
            }
        }

        /// <summary>
        /// An empty tooltip text clears both children. Otherwise the picture always gets the text,
        /// and the label gets it only when it differs from the label's own text, so the link never
        /// shows a tip that repeats what it already displays.
        /// </summary>
        private void RefreshToolTip()
        {
            if (_toolTip != null)
            {
                if (string.IsNullOrEmpty(_tooltipText))
                {
                    _toolTip.SetToolTip(_pictureBox, null);
                    _toolTip.SetToolTip(_linkLabel, null);
                }
                else
                {
                    _toolTip.SetToolTip(_pictureBox, _tooltipText);
                    if (_tooltipText != _linkLabel.Text)
                    {
                        _toolTip.SetToolTip(_linkLabel, _tooltipText);
                    }
                    else
                    {
                        _toolTip.SetToolTip(_linkLabel, null);
                    }
                }
            }
        }

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                _linkLabel.ForeColor = value;
            }
        }

        [DefaultValue(typeof(Color), "0x00FFFFFF")]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                // Both children are given the same colour so they blend into the container's
                // background.
                _pictureBox.BackColor = value;
                _linkLabel.BackColor = value;
            }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "0xFF003399")]
        public Color LinkColor
        {
            get
            {
                return _linkLabel.LinkColor;
            }
            set
            {
                _linkLabel.LinkColor = value;
            }
        }

        [Category("Behavior")]
        [DefaultValue(LinkBehavior.HoverUnderline)]
        public LinkBehavior LinkBehavior
        {
            get
            {
                return _linkLabel.LinkBehavior;
            }
            set
            {
                _linkLabel.LinkBehavior = value;
            }
        }

        private ToolTip _toolTip;
        [DefaultValue(null)]
        public ToolTip ToolTip
        {
            get
            {
                return _toolTip;
            }
            set
            {
                _toolTip = value;
                RefreshToolTip();
            }
        }

        [DefaultValue(null)]
        [Category("Appearance")]
        public Image ButtonImage
        {
            get
            {
                return _pictureBox.Image;
            }
            // The picture is sized to the image, or to 0 by 0 when the image is null, and that
            // width decides where OnLayout places the label.
            set
            {
                _pictureBox.Image = value;
                if (_pictureBox.Image != null)
                    _pictureBox.Size = _pictureBox.Image.Size;
                else
                    _pictureBox.Size = new Size(0, 0);
            }
        }

        public event EventHandler<ActionClickEventArgs> ActionClick;

        [DefaultValue("")]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // RefreshToolTip runs again because whether the label shows the tip depends on its
                // text.
                base.Text = value;
                _linkLabel.Text = value;
                RefreshToolTip();
            }
        }

        /// <summary>
        /// This value is only stored, and it fulfils IActionControl. What is displayed is
        /// ButtonImage.
        /// </summary>
        private Image _image;
        [Browsable(false)]
        public Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }

        private string _actionName;
        private string _tooltipText;

        [Browsable(false)]
        public string ActionName
        {
            get
            {
                return _actionName;
            }
            set
            {
                _actionName = value;
            }
        }

        [Browsable(false)]
        public string ToolTipText
        {
            get
            {
                return _tooltipText;
            }
            set
            {
                _tooltipText = value;
                RefreshToolTip();
            }
        }


        #region IActionControl Members

        /// <summary>
        /// Each explicit IActionControl member forwards to the container's own property.
        /// </summary>
        bool IActionControl.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        bool IActionControl.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        bool IActionControl.CausesValidation
        {
            get
            {
                return this.CausesValidation;
            }
            set
            {
                this.CausesValidation = value;
            }
        }
        #endregion
    }
}
