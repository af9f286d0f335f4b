/*
 * Shows a hand-cursor picture that raises ActionClick, carrying its ActionName, on each click, and
 * displays ToolTipText through an assigned ToolTip. The IActionControl members are implemented
 * explicitly and forward to the control's own Visible, Enabled, Image and CausesValidation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using Nirvana.Core.View;
using Nirvana.Windows.Forms.Controls;

namespace Nirvana.Windows.Forms.Controls
{
	[ToolboxItem(false)]
	public class ImageActionButton : PictureBox, IActionControl
	{
		public ImageActionButton()
		{
			Cursor = Cursors.Hand;
		}

		protected override void OnClick(EventArgs e)
		{
			// The base call comes first, so ordinary Click handlers run before ActionClick.
			base.OnClick(e);
			if (ActionClick != null)
				ActionClick(this, new ActionClickEventArgs(ActionName));
		}

		[DefaultValue(typeof(Cursor), "Hand")]
		public override Cursor Cursor
		{
			get
			{
				return base.Cursor;
			}
			set
			{
				base.Cursor = value;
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
			// The text is applied here as well as in ToolTipText, so ToolTip and ToolTipText can
			// be assigned in either order. A null or empty text is not pushed on this path.
			set
			{
				_toolTip = value;
				if (_toolTip != null && !string.IsNullOrEmpty(_tooltipText))
					_toolTip.SetToolTip(this, _tooltipText);
			}
		}

		private string _actionName;
		private string _tooltipText;

		public event EventHandler<ActionClickEventArgs> ActionClick;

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
				// With no ToolTip assigned, the text is only stored until ToolTip is set.
				_tooltipText = value;
				if (_toolTip != null)
					_toolTip.SetToolTip(this, _tooltipText);
			}
		}


		#region IActionControl Members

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

		Image IActionControl.Image
		{
			get
			{
				return this.Image;
			}
			set
			{
				this.Image = value;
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
