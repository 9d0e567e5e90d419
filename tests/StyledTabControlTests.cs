/*
 * Tests StyledTabControl hosted in a shown window. The switch test feeds the control a built
 * selection-changing notification through its WndProc while the cursor stands over the second tab.
 * It reads the message result: 0 lets the switch happen, and 1 refuses it. The other tests check
 * that BackColor follows the parent until it is set, and that each tab is painted in its page's
 * colour.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

public class StyledTabControlTests
{
    /// <summary>
    /// Hands the control a selection-changing notification (the reflected WM_NOTIFY with header code
    /// -552) while the cursor stands over the second tab, and returns the message's result.
    /// </summary>
    private static IntPtr NotifySelecting(StyledTabControl tabs)
    {
        // The cursor is placed at the centre of tab 1, converted to screen coordinates, since the
        // handler then reports that tab as the target.
        Rectangle tab = tabs.GetTabRect(1);
        Cursor.Position = tabs.PointToScreen(new Point(tab.Left + tab.Width / 2, tab.Top + tab.Height / 2));
        // Lets the window handle the cursor move before the notification arrives.
        Application.DoEvents();
        // The native header: the sender's window and its id, both pointer-sized, then the code.
        IntPtr header = Marshal.AllocHGlobal(3 * IntPtr.Size);
        try
        {
            Marshal.WriteIntPtr(header, tabs.Handle);
            Marshal.WriteIntPtr(header, IntPtr.Size, IntPtr.Zero);
            // The code is a 32-bit value, written at the start of the third pointer-sized slot.
            Marshal.WriteInt32(header, 2 * IntPtr.Size, -552);
            object[] args = new object[] { Message.Create(tabs.Handle, 0x204E, IntPtr.Zero, header) };
            // WndProc takes its Message by reference, and Invoke copies the changed struct back
            // into args, so the result can be read from args[0].
            typeof(StyledTabControl).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tabs, args);
            return ((Message)args[0]).Result;
        }
        finally
        {
            // Frees the header even when WndProc throws.
            Marshal.FreeHGlobal(header);
        }
    }

    [Fact]
    public void ASwitchIsRefusedWhenAHandlerCancelsItOrThePageIsDisabled()
    {
        StyledTabControl tabs = new StyledTabControl();
        tabs.TabPages.Add(new TabPage("First"));
        tabs.TabPages.Add(new TabPage("Second"));
        using (new Host(tabs))
        {
            TabPage target = null;
            TabSelectingEventHandler cancel = (sender, e) => { target = e.GetTargetTab(); e.Cancel = true; };
            // With no handler attached the switch is allowed, so the result is 0.
            Assert.Equal(IntPtr.Zero, NotifySelecting(tabs));

            tabs.AddTabSelecting(cancel);
            // The cancelling handler makes the result 1 and has seen tab 1 as the target.
            Assert.Equal(new IntPtr(1), NotifySelecting(tabs));
            Assert.Same(tabs.TabPages[1], target);

            tabs.RemoveTabSelecting(cancel);
            tabs.TabPages[1].Enabled = false;
            // With the handler removed, the disabled page alone is enough to refuse the switch.
            Assert.Equal(new IntPtr(1), NotifySelecting(tabs));
        }
    }

    [Fact]
    public void BackColorFollowsTheParentUntilItIsSet()
    {
        Panel parent = new Panel();
        StyledTabControl tabs = new StyledTabControl();
        parent.Controls.Add(tabs);
        parent.BackColor = Color.Olive;
        Assert.Equal(Color.Olive, tabs.BackColor);
        // While it is inheriting its colour, the control reports that BackColor is not set.
        Assert.False(tabs.IsBackColorSet());

        tabs.BackColor = Color.Navy;
        parent.BackColor = Color.Teal;
        Assert.Equal(Color.Navy, tabs.BackColor);

        // A reset makes it follow the parent again and pick up the newer Teal.
        tabs.ResetBackColor();
        Assert.Equal(Color.Teal, tabs.BackColor);
    }

    [Fact]
    public void TheTabsArePaintedInTheirPagesColours()
    {
        StyledTabControl tabs = new StyledTabControl();
        tabs.TabPages.Add(new TabPage("First"));
        tabs.TabPages.Add(new TabPage("Second") { BackColor = Color.Red });
        using (new Host(tabs))
        {
            Rectangle tab = tabs.GetTabRect(1);
            using (Bitmap image = new Bitmap(tabs.Width, tabs.Height))
            {
                tabs.DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
                // The sample point sits 3 pixels inside the tab's corner, clear of its edge, where
                // the page colour should fill it.
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(tab.Left + 3, tab.Top + 3).ToArgb());
            }
        }
    }
}
