using System;
using System.Drawing;
using System.Windows.Forms;

public static class ColorParser
{
    /// <summary>A colour from "R,G,B" text, e.g. "255,128,0".</summary>
    public static Color Parse(string text)
    {
        string[] parts = text.Split(',');
        return Color.FromArgb(Convert.ToInt32(parts[0].Trim()), Convert.ToInt32(parts[1].Trim()), Convert.ToInt32(parts[2].Trim()));
    }

    public static Color translateRGB(string text)
    {
        return Parse(text);
    }

    /// <summary>True when the setting switches the background image on ("1") and the file exists.</summary>
    public static bool IsImageEnabled(string path, string setting)
    {
        return setting == "1" && System.IO.File.Exists(path);
    }

    public static void displayMessageFromString(string text)
    {
        MessageBox.Show(text);
    }
}
