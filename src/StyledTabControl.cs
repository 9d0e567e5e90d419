/*
 * Draws a TabControl itself and lets handlers veto a tab change. With UserPaint set, OnPaint
 * clears to BackColor, fills the selected page area and draws every tab header, turning the text
 * for left or right tabs. Changes to the selection, to its own color or to the parent's color
 * repaint it. WndProc catches a notification, finds the tab under the cursor and raises the
 * handlers added through AddTabSelecting with a TabPageEventArgs. A Cancel from them, or a
 * disabled target, blocks the default handling.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

internal sealed class StyledTabControl : TabControl
{
	// Private Fields

	private System.ComponentModel.IContainer components;
	/// <summary>
	/// Handlers that WndProc raises before a tab change. They are changed only through
	/// AddTabSelecting and RemoveTabSelecting.
	/// </summary>
	private TabSelectingEventHandler tabSelecting;
	/// <summary>
	/// Empty means the control has no color of its own, so the getter falls back to the parent.
	/// </summary>
	private System.Drawing.Color backColor = System.Drawing.Color.Empty;
								
	
	// Public Constructors

	public StyledTabControl()
	{
		this.SetStyle(ControlStyles.UserPaint, true);
	}

	// Protected Methods

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
	}

	// Public Properties

	[System.ComponentModel.Browsable(true), System.ComponentModel.Description("The background color used to display text and graphics in a control.")]
	public override System.Drawing.Color BackColor
	{
		get 
		{
			// An unset color follows the parent's BackColor, or the control default when there is
			// no parent.
			if (backColor.Equals(System.Drawing.Color.Empty))
			{
				if (this.Parent == null)
				{
					return System.Windows.Forms.Control.DefaultBackColor;
				}
				else
				{
					return this.Parent.BackColor;
				}
			}
			else
			{
				return this.backColor;
			}
		}

		set 
		{
			// Setting the same color again neither repaints nor raises BackColorChanged.
			if (backColor.Equals(value))
			{
				return;
			}
			backColor = value;
			this.Invalidate();
			base.OnBackColorChanged(System.EventArgs.Empty);
		}
	}

	// Public Methods

	public bool IsBackColorSet()
	{
		return !(backColor.Equals(System.Drawing.Color.Empty));
	}

	public override void ResetBackColor()
	{
		// Clears the control's own color without raising BackColorChanged, so the getter follows
		// the parent again.
		this.backColor = System.Drawing.Color.Empty;
		
		this.Invalidate();
	}

	// Protected Methods

	protected override void OnParentBackColorChanged(System.EventArgs e)
	{
		base.OnParentBackColorChanged(e);
		this.Invalidate();
	}

	protected override void OnSelectedIndexChanged(System.EventArgs e)
	{
		base.OnSelectedIndexChanged(e);
		Invalidate();
	}

	protected override void OnPaint(PaintEventArgs pe)
	{
		base.OnPaint(pe);

		// Everything is drawn over a full clear, so whatever base.OnPaint drew is replaced.
		pe.Graphics.Clear(this.BackColor);

		System.Drawing.Rectangle rectangle;
		rectangle = this.ClientRectangle;
		// With no tabs, only the background is painted.
		if (this.TabCount <= 0)
		{
			return;
		}


		rectangle = this.SelectedTab.Bounds;
		System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();
		stringFormat.Alignment = System.Drawing.StringAlignment.Center;
		stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;

		System.Drawing.Font font;
		font = new System.Drawing.Font(this.Font.FontFamily, 24, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
		System.Windows.Forms.ControlPaint.DrawStringDisabled(pe.Graphics, string.Empty, font, this.BackColor, rectangle, stringFormat);
		font.Dispose();

		// The selected page area grows 3 pixels on each side, then is filled and bordered in the
		// page's color.
		rectangle.Inflate(3, 3);
		System.Windows.Forms.TabPage tabPage = this.TabPages[this.SelectedIndex];
		System.Drawing.SolidBrush brush = new SolidBrush(tabPage.BackColor);
		pe.Graphics.FillRectangle(brush, rectangle);
		System.Windows.Forms.ControlPaint.DrawBorder(pe.Graphics, rectangle, brush.Color, System.Windows.Forms.ButtonBorderStyle.Outset);

		for (int i = 0; i <= this.TabCount - 1; i++)
		{
			tabPage = this.TabPages[i];
			rectangle = this.GetTabRect(i);

			// The selected tab gets an inset border; the others get an outset one.
			System.Windows.Forms.ButtonBorderStyle borderStyle = System.Windows.Forms.ButtonBorderStyle.Outset;
			if (i == SelectedIndex)
			{
				borderStyle = System.Windows.Forms.ButtonBorderStyle.Inset;
			}

			brush.Color = tabPage.BackColor;
			pe.Graphics.FillRectangle(brush, rectangle);
			System.Windows.Forms.ControlPaint.DrawBorder(pe.Graphics, rectangle, brush.Color, borderStyle);

			brush.Color = tabPage.ForeColor;

			if (Alignment == System.Windows.Forms.TabAlignment.Left || Alignment == System.Windows.Forms.TabAlignment.Right)
			{
				// Left tabs turn their text 270 degrees and right tabs 90. The origin moves to the
				// tab center and the rectangle swaps width and height around it: a 30 by 100 tab
				// at (0,10) has center (15,60) and text box (-50,-15,100,30).
				float angle = 90;
				if (Alignment == System.Windows.Forms.TabAlignment.Left)
				{
					angle = 270;
				}
				PointF center = new PointF(rectangle.Left + (rectangle.Width >> 1), rectangle.Top + (rectangle.Height >> 1));
				pe.Graphics.TranslateTransform(center.X, center.Y);
				pe.Graphics.RotateTransform(angle);
				rectangle = new System.Drawing.Rectangle(-(rectangle.Height >> 1), -(rectangle.Width >> 1), rectangle.Height, rectangle.Width);
			}

			if (tabPage.Enabled)
			{
				pe.Graphics.DrawString(tabPage.Text, this.Font, brush, rectangle, stringFormat);
			}
			else
			{
				System.Windows.Forms.ControlPaint.DrawStringDisabled(pe.Graphics, tabPage.Text, this.Font, tabPage.BackColor, rectangle, stringFormat);
			}

			// Reset after each tab so the rotations do not add up.
			pe.Graphics.ResetTransform();
		}
		brush.Dispose();
		stringFormat.Dispose();
	}

	public void AddTabSelecting(TabSelectingEventHandler value)
	{
		TabSelectingEventHandler current, previous;
		current = this.tabSelecting;
		do
		{
			previous = current;
			TabSelectingEventHandler updated = (TabSelectingEventHandler)System.Delegate.Combine(previous, value);
			// The exchange succeeds only if no other thread changed the list since it was read.
			// Otherwise the loop retries with the newer list.
			current = System.Threading.Interlocked.CompareExchange(ref this.tabSelecting, updated, previous);
		} while ((object)current != (object)previous);
	}

	public void RemoveTabSelecting(TabSelectingEventHandler value)
	{
		TabSelectingEventHandler current, previous;
		current = this.tabSelecting;
		do
		{
			previous = current;
			TabSelectingEventHandler updated = (TabSelectingEventHandler)System.Delegate.Remove(previous, value);
			// Same retry loop as AddTabSelecting, removing the handler instead.
			current = System.Threading.Interlocked.CompareExchange(ref this.tabSelecting, updated, previous);
		} while ((object)current != (object)previous);
	}

	protected override void WndProc(ref Message m)
	{
		if (m.Msg == 0x204E)
		{
			// LParam is read as a native notification header, so the field order of NmHeader must
			// match that layout.
			StyledTabControl.NmHeader header = (StyledTabControl.NmHeader)Marshal.PtrToStructure(m.LParam, typeof(StyledTabControl.NmHeader));
			if (header.Code == -552)
			{
                TabPage targetPage;
				
				// The target is the tab under the mouse cursor. If there is none, the message goes
				// on to the default handling.
				targetPage = GetTabAt(this.PointToClient(Cursor.Position));
                if (targetPage != null)
				{
					TabPageEventArgs args;
					
					args = new TabPageEventArgs(this.SelectedTab, targetPage);
					if (tabSelecting != null)
					{
						tabSelecting(this, args);
					}
					// A veto or a disabled target sets the result to 1 and returns before
					// base.WndProc, so the default handling is skipped.
					if (args.Cancel || targetPage.Enabled == false)
					{
						m.Result = new System.IntPtr(1);
						return;
					}
				}
			}
		}
		base.WndProc(ref m);
	}

	private TabPage GetTabAt(System.Drawing.Point pt)
	{
		for (int i = 0; i <= this.TabCount - 1; i++)
		{
			if (this.GetTabRect(i).Contains(pt.X, pt.Y))
			{
				return this.TabPages[i];
			}
		}
		return null;
	}

	private struct NmHeader
	{
		public System.IntPtr HwndFrom;
		public System.UIntPtr IdFrom;
		public int Code;
		public override string ToString()
		{
			return string.Format("HDR Hwndfrom: {0} idfrom: {1} code: {2}", HwndFrom, IdFrom, Code);
		}
	}
}
