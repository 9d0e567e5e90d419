using System.Drawing;

/// <summary>Lays a text out over as many pages as it needs, one rectangle a page.</summary>
public sealed class ReportLayout
{
    private string text;
    private Font font;
    private int drawnLength;

    public ReportLayout(string text, Font font)
    {
        this.text = text;
        this.font = font;
    }

    /// <summary>
    /// Draws as much of the text not yet drawn as fits in the rectangle. Returns true when all of it
    /// is drawn, and then starts over, so the next print begins with the whole text again.
    /// </summary>
    public bool Draw(Graphics graphics, Graphics measureGraphics, RectangleF rectangle, Brush brush)
    {
        string remaining = text.Substring(drawnLength);
        int fitted, lines;
        measureGraphics.MeasureString(remaining, font, rectangle.Size, StringFormat.GenericDefault, out fitted, out lines);
        graphics.DrawString(remaining.Substring(0, fitted), font, brush, rectangle, StringFormat.GenericDefault);
        drawnLength += fitted;
        if (drawnLength < text.Length)
        {
            return false;
        }
        drawnLength = 0;
        return true;
    }
}
