using System.Windows.Forms;

/// <summary>The main window's status strip; CasSsText names the product the converter reports.</summary>
public sealed class StatusView : StatusStrip
{
    public ToolStripStatusLabel CasSsText = new ToolStripStatusLabel();

    public StatusView()
    {
        Items.Add(CasSsText);
    }
}
