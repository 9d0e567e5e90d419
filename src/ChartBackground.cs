using System.Drawing;
using Steema.TeeChart;

/// <summary>
/// Puts a background on the chart's back wall. The two charts call its steps by different names,
/// so each step has a second name that forwards to the first.
/// </summary>
public sealed class ChartBackground
{
    private TChart chart;

    public ChartBackground(TChart chart)
    {
        this.chart = chart;
    }

    public void SetImage(Bitmap image)
    {
        chart.Walls.Back.Image = image;
    }

    public void SetGradient(Color startColor, Color endColor)
    {
        chart.Walls.Back.Gradient.StartColor = startColor;
        chart.Walls.Back.Gradient.EndColor = endColor;
        chart.Walls.Back.Gradient.Visible = true;
    }

    public void SetShadow(int transparency)
    {
        chart.Walls.Back.Transparency = transparency;
    }

    public void SetTransparent(bool transparent)
    {
        chart.Walls.Back.Transparent = transparent;
    }

    public void Apply(Bitmap image) { SetImage(image); }
    public void Apply(Color startColor, Color endColor) { SetGradient(startColor, endColor); }
    public void SetTransparency(int transparency) { SetShadow(transparency); }
    public void Apply(bool transparent) { SetTransparent(transparent); }
}
