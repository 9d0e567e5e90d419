using System.Drawing;
using System.Windows.Forms;

/// <summary>A small window that shows one message while the device is busy.</summary>
public sealed class ProgressDialog : Form
{
    private Label messageLabel = new Label();

    public ProgressDialog()
    {
        FormBorderStyle = FormBorderStyle.FixedDialog;
        ControlBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(240, 60);
        messageLabel.Dock = DockStyle.Fill;
        messageLabel.TextAlign = ContentAlignment.MiddleCenter;
        Controls.Add(messageLabel);
    }

    public void setDisplayMsg(string text)
    {
        messageLabel.Text = text;
    }

    /// <summary>With refresh the new message is painted at once, even while the caller blocks.</summary>
    public void setDisplayMsg(string text, bool refresh)
    {
        setDisplayMsg(text);
        if (refresh)
        {
            Refresh();
        }
    }
}
