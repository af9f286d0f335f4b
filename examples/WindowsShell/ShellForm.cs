/*
 * Builds the master window in code and hands its content panel, menu and message control to
 * MasterFormBase's ContentZone, MasterMenu and MessageControl, which the constructor does right
 * after creating them.
 */
using System.Drawing;
using System.Windows.Forms;
using Nirvana.Windows.Forms;
using Nirvana.Windows.Forms.Controls;

namespace WindowsShell
{
    /// <summary>The example's master window: master menu on the left, views in the middle, message line and buttons below.</summary>
    public class ShellForm : MasterFormBase
    {
        private System.Windows.Forms.Panel _panelContent;
        private System.Windows.Forms.Panel _panelBottom;
        private MenuControl _menu;
        private MessageControl _message;
        private ImageLinkActionButton _btnNext;
        private ImageLinkActionButton _btnBack;

        public ShellForm()
        {
            InitializeComponent();
            ContentZone = _panelContent;
            MasterMenu = _menu;
            MessageControl = _message;
        }

        private void InitializeComponent()
        {
            _panelContent = new System.Windows.Forms.Panel { Name = "panelContent", Dock = DockStyle.Fill, Padding = new Padding(12) };
            _menu = new MenuControl { Name = "menu", Dock = DockStyle.Left, Width = 140, BackColor = Color.FromArgb(230, 236, 245) };
            _panelBottom = new System.Windows.Forms.Panel { Name = "panelBottom", Dock = DockStyle.Bottom, Size = new Size(600, 36) };
            _message = new MessageControl { Name = "message", Location = new Point(12, 10) };
            _btnBack = new ImageLinkActionButton { Name = "btnBack", Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(380, 8), Size = new Size(90, 20), ButtonImage = null };
            _btnNext = new ImageLinkActionButton { Name = "btnNext", Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(480, 8), Size = new Size(90, 20), ButtonImage = null };
            _panelBottom.Controls.AddRange(new Control[] { _message, _btnBack, _btnNext });
            SuspendLayout();
            ClientSize = new Size(600, 260);
            Controls.Add(_panelContent);
            Controls.Add(_menu);
            Controls.Add(_panelBottom);
            Name = "ShellForm";
            Text = "Nirvana Windows shell - order";
            ResumeLayout(false);
        }
    }
}
