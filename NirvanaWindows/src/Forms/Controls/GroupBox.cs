/*
 * Lays out a white container with a bold title label in its top-left corner and a thin light-blue
 * line at the top and bottom, and by default makes its height follow its children. TopBorder,
 * taken from the title font height or a fixed 3 when there is no text, and BottomBorder drive the
 * DisplayRectangle, the designer-time repositioning of children, the auto-height calculation and
 * the painted lines. Validation and ReadOnly or Required changes are handed on to children through
 * Utils.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Nirvana.Core.View;
using System.ComponentModel;
using Nirvana.Core.Common;

namespace Nirvana.Windows.Forms.Controls
{
	public class GroupBox : ContainerControl, ISmartControl, ISecurableControl
	{
		/// <summary>
		/// The title is an ordinary child in Controls. Designer repositioning skips it, but the
		/// auto-height pass includes it.
		/// </summary>
		private readonly Label _titleLabel;

		public GroupBox()
		{
			SuspendLayout();

			_titleLabel = new Label();
			_titleLabel.AutoSize = true;
			_titleLabel.Font = new Font("Arial", 9f, FontStyle.Bold);
			_titleLabel.ForeColor = Color.Navy;
			_titleLabel.Location = new Point(-2, 0);
			this.Controls.Add(_titleLabel);

			BackColor = Color.White;

			ResumeLayout();
		}

		protected override Padding DefaultMargin
		{
			get
			{
				return new Padding(0, 0, 0, 0);
			}
		}

		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				// Both copies are kept, so TopBorder, which reads base Text, grows only when a
				// non-empty title is present.
				base.Text = value;
				_titleLabel.Text = value;
			}
		}

		[DefaultValue(typeof(Color), "White")]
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

		[Category("Layout")]
		[DefaultValue(true)]
		public bool AutoHeight
		{
			get
			{
				return _autoHeight;
			}
			set
			{
				_autoHeight = value;
			}
		}

		#region Painting

		/// <summary>
		/// The child area starts 3 pixels above TopBorder and ends 3 pixels below BottomBorder.
		/// With a title font height of 15 and a height of H, top is 19, so the rectangle starts at
		/// y 16 and is (H-2)-19+5 = H-16 tall.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				int top = this.TopBorder;
				Rectangle r = new Rectangle(0, top-3, this.ClientRectangle.Width, this.BottomBorder-top+5);
				return r;
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);

			if (DesignMode)
			{
				// Move children that overlap the title area or the left edge back inside the box
				foreach (Control child in this.Controls)
				{
					if (child != _titleLabel)
					{
						// In the designer, a child left of x 0, or whose top minus its top margin
						// is not below TopBorder+1, is moved to x of at least 0 and y of at least
						// TopBorder-3 plus its top margin.
						if (!(child.Location.X >= 0 && child.Location.Y - child.Margin.Top > TopBorder + 1))
						{
							child.Location = new Point(Math.Max(child.Location.X, 0), Math.Max(child.Location.Y - child.Margin.Top, TopBorder - 3 + child.Margin.Top));
						}
					}
				}
			}

			if (AutoHeight)
			{
				this.SuspendLayout();

				// Height is at least TopBorder+20, or otherwise the bottom of the lowest child
				// that reaches past the running maximum plus that child's bottom margin. With
				// TopBorder 19 the minimum is 39, and a child whose bottom is 60 with a bottom
				// margin of 3 gives 63.
				int groupMaxY = TopBorder + 20;
				foreach (Control child in this.Controls)
				{
					if (child.Bottom > groupMaxY)
						groupMaxY = child.Bottom + child.Margin.Bottom;
				}
				if (this.Height != groupMaxY)
					this.Height = groupMaxY;

				this.ResumeLayout();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Double buffering is switched on only for this paint and the caller's setting is
			// restored afterwards.
			bool doubleBuffered = this.DoubleBuffered;
			this.DoubleBuffered = true;

			base.OnPaint(e);
			using (Pen p = new Pen(Color.FromArgb(0xE1, 0xEC, 0xFC)))
			{
				int top = TopBorder-3;
				// BottomBorder+1 is Height-1, the last pixel row of the client area.
				int bottom = BottomBorder+1;

				e.Graphics.DrawLine(p, 0, top, this.ClientRectangle.Width-1, top);
				e.Graphics.DrawLine(p, 0, bottom, this.ClientRectangle.Width-1, bottom);
			}

			this.DoubleBuffered = doubleBuffered;
		}

		private Font _cachedFont;
		private int _fontHeight = -1;
		private bool _autoHeight = true;
		/// <summary>
		/// Font.Height is cached and read again only when the label's Font is a different object.
		/// The object casts force a reference comparison.
		/// </summary>
		private int TitleFontHeight
		{
			get
			{
				if ((object)_cachedFont != (object)_titleLabel.Font)
				{
					_fontHeight = _titleLabel.Font.Height;
					_cachedFont = _titleLabel.Font;
				}
				return _fontHeight;
			}
		}
		private int TopBorder
		{
			get
			{
				if (!string.IsNullOrEmpty(this.Text))
				{
					// With a title, the top border is 4 pixels plus the title font height. Without
					// one it is 3.
					return 4+TitleFontHeight;
				}
				return 3;
			}
		}
		private int BottomBorder
		{
			get
			{
				return ClientRectangle.Height - 2;
			}
		}
		#endregion

		#region ISmartControl Members

		public bool IsValid(Nirvana.Core.Common.MessageContext messageContext, bool setFocusOnError)
		{
			return Utils.PropagateIsValidToChildren(this, messageContext, setFocusOnError);
		}

		#endregion

		#region ISecurableControl Members

		public event EventHandler ReadOnlyChanged;

		/// <summary>
		/// Children are notified before subscribers, and the event carries the sender that was
		/// passed in.
		/// </summary>
		protected virtual void OnReadOnlyChanged(object sender, EventArgs e)
		{
			Utils.ReportReadOnlyChangeToChildren(this);
			if (this.ReadOnlyChanged != null)
				ReadOnlyChanged(sender, e);
		}

		public event EventHandler RequiredChanged;

		protected virtual void OnRequiredChanged(object sender, EventArgs e)
		{
			Utils.ReportRequiredChangeToChildren(this);
			if (this.RequiredChanged != null)
				RequiredChanged(sender, e);
		}

		private bool _readOnly;
		[Category("Behavior")]
		[DefaultValue(false)]
		public bool ReadOnly
		{
			get
			{
				return _readOnly;
			}
			set
			{
				// Every set raises the change, even when the value is unchanged.
				_readOnly = value;
				OnReadOnlyChanged(this, EventArgs.Empty);
			}
		}

		private bool _required = false;
		[Category("Validation")]
		[DefaultValue(false)]
		public bool Required
		{
			get
			{
				return _required;
			}
			set
			{
				_required = value;
				OnRequiredChanged(this, EventArgs.Empty);
			}
		}


		public void OnParentReadOnlyChanged(object sender, EventArgs e)
		{
			// A parent's change is handled as this box's own, so its children are notified and its
			// own subscribers see this box as sender.
			OnReadOnlyChanged(this, EventArgs.Empty);
		}
		public void OnParentRequiredChanged(object sender, EventArgs e)
		{
			OnRequiredChanged(this, EventArgs.Empty);
		}
		#endregion
	}
}
