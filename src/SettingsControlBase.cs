using System.Windows.Forms;

/// <summary>Base of the settings pages.</summary>
public class SettingsControlBase : UserControl
{
}
