// Stand-in for the Steema TeeChart chart library, which NuGet does not serve. It holds only the
// members that this program calls, written from those calls: it keeps what is set, computes what
// is read, and hands the drawing to ZedGraph, so that added points show on screen.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Steema.TeeChart.Styles;
using ZedGraph;

namespace Steema.TeeChart
{
    /// <summary>
    /// Each paint rebuilds ZedGraph's pane from these objects. OnPaint runs Draw, which copies the
    /// header, fills, legend and axes, adds one extra Y axis for each distinct vertical custom
    /// axis, and re-adds every series as a curve before AxisChange. Series.Add only invalidates the
    /// control, so new points appear on the next paint. TeeChart draws settings such as View3D,
    /// Wall Transparency, Transparent and ImageMode, but this stub only stores them and never
    /// paints them.
    /// </summary>
    public enum LegendAlignments { Left, Right, Top, Bottom }

    public enum PanelMarginUnits { Percent, Pixels }

    public class ChartFont
    {
        public string Name = "Arial";
        public int Size = 8;
        public Color Color = Color.Black;
    }

    public class ChartGradient
    {
        public bool Visible;
        public Color StartColor = Color.White;
        public Color EndColor = Color.White;
        public Color MiddleColor = Color.Empty;
    }

    public class ChartPen
    {
        public Color Color = Color.Black;
        public int Width = 1;
        public DashStyle Style = DashStyle.Solid;
    }

    public class ChartBrush
    {
        public Color Color = Color.White;
        public bool Solid = true;
        public ChartGradient Gradient = new ChartGradient();
    }

    public class Shadow
    {
        public ChartBrush Brush = new ChartBrush();
    }

    public class Aspect
    {
        public SmoothingMode SmoothingMode;
        public TextRenderingHint TextRenderingHint;
        public bool View3D = true;
        public double ZOffset;
    }

    public class Header
    {
        public string[] Lines = new string[0];
    }

    public class Zoom
    {
        public bool Animated;
    }

    public class Legend
    {
        public LegendAlignments Alignment = LegendAlignments.Right;
        public int Top, Left, Right, Bottom, TextSymbolGap;
        public bool CustomPosition;
        public ChartBrush Brush = new ChartBrush();
        public ChartPen DividingLines = new ChartPen();
        public Shadow Shadow = new Shadow();
        public ChartGradient Gradient = new ChartGradient();
        public ChartPen Pen = new ChartPen();
    }

    public class ChartPanel
    {
        public double MarginTop, MarginLeft, MarginRight, MarginBottom;
        public PanelMarginUnits MarginUnits;
        public ChartGradient Gradient = new ChartGradient();
    }

    public class Wall
    {
        public ChartGradient Gradient = new ChartGradient();
        public Image Image;
        public Drawing.ImageMode ImageMode;
        public int Transparency;
        public bool Transparent;
    }

    public class Walls
    {
        public Wall Back = new Wall();
    }

    public class AxisTitle
    {
        public string Text = string.Empty;
        public Color Color = Color.Black;
        public ChartFont Font = new ChartFont();
        public int Angle;
        public bool Visible = true;
    }

    public class AxisLabels
    {
        public ChartFont Font = new ChartFont();
    }

    public class Grid
    {
        public bool Visible = true;
    }

    public class Axis
    {
        public AxisTitle Title = new AxisTitle();
        public AxisLabels Labels = new AxisLabels();
        public Grid Grid = new Grid();
        public bool Horizontal;
        public bool Visible = true;
        public double Increment;
        public double StartPosition;
        public double EndPosition = 100.0;
        public double RelativePosition;
        public int MinimumOffset, MaximumOffset;
        public bool AutomaticMinimum = true;
        public bool AutomaticMaximum = true;
        public double Minimum, Maximum;

        public bool Automatic
        {
            get { return AutomaticMinimum && AutomaticMaximum; }
            set { AutomaticMinimum = value; AutomaticMaximum = value; }
        }

        public void SetMinMax(double min, double max)
        {
            Minimum = min;
            Maximum = max;
            Automatic = false;
        }
    }

    /// <summary>The three standard axes, then the custom ones, in that order for the indexer.</summary>
    public class Axes
    {
        public Axis Left = new Axis();
        public Axis Right = new Axis();
        public Axis Bottom = new Axis { Horizontal = true };
        public List<Axis> Custom = new List<Axis>();

        public int Count
        {
            get { return 3 + Custom.Count; }
        }

        public Axis this[int index]
        {
            get { return index < 3 ? new Axis[] { Left, Right, Bottom }[index] : Custom[index - 3]; }
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly TChart chart;

        public SeriesCollection(TChart chart)
        {
            this.chart = chart;
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Chart = chart;
            base.InsertItem(index, item);
        }
    }

    public class TChart : ZedGraphControl
    {
        public Aspect Aspect = new Aspect();
        public Header Header = new Header();
        public Legend Legend = new Legend();
        public ChartPanel Panel = new ChartPanel();
        public Zoom Zoom = new Zoom();
        public Walls Walls = new Walls();
        public Axes Axes = new Axes();
        public SeriesCollection Series;

        public TChart()
        {
            Series = new SeriesCollection(this);
            IsEnableZoom = false;
            IsEnableWheelZoom = false;
            GraphPane.IsFontsScaled = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw();
            base.OnPaint(e);
        }

        /// <summary>Copies the chart's state into ZedGraph's pane, which then paints it.</summary>
        private void Draw()
        {
            GraphPane pane = GraphPane;
            pane.Title.Text = string.Join("\n", Header.Lines);
            pane.Title.IsVisible = pane.Title.Text.Length > 0;
            pane.Fill = new Fill(Panel.Gradient.StartColor, Panel.Gradient.EndColor, 90f);
            Wall back = Walls.Back;
            if (back.Image != null)
            {
                // The back image is always tiled here, whatever ImageMode holds; TeeChart places
                // it according to ImageMode.
                pane.Chart.Fill = new Fill(back.Image, WrapMode.Tile);
            }
            else
            {
                pane.Chart.Fill = back.Gradient.Visible ? new Fill(back.Gradient.StartColor, back.Gradient.EndColor, 90f) : new Fill(Color.White);
            }
            // Only Bottom moves the legend; Left and Top fall back to the right side here, while
            // TeeChart places the legend on any of the four sides.
            pane.Legend.Position = Legend.Alignment == LegendAlignments.Bottom ? LegendPos.Bottom : LegendPos.Right;
            pane.Legend.Fill = new Fill(Legend.Gradient.StartColor, Legend.Gradient.EndColor, 90f);
            pane.Legend.Border.Color = Legend.Pen.Color;
            pane.Legend.Border.Width = Legend.Pen.Width;

            List<Axis> vertical = new List<Axis>();
            foreach (Axis axis in Axes.Custom)
            {
                if (!axis.Horizontal && !vertical.Contains(axis))
                {
                    vertical.Add(axis);
                }
            }
            pane.YAxisList.RemoveRange(1, pane.YAxisList.Count - 1);
            Draw(Axes.Left, pane.YAxis);
            Draw(Axes.Bottom, pane.XAxis);
            Draw(Axes.Right, pane.Y2Axis);
            pane.Y2Axis.IsVisible = false;
            foreach (Axis axis in vertical)
            {
                YAxis yAxis = new YAxis();
                Draw(axis, yAxis);
                pane.YAxisList.Add(yAxis);
            }

            pane.CurveList.Clear();
            foreach (Series series in Series)
            {
                LineItem line = pane.AddCurve(series.Title, series.Points, series.Color, SymbolType.None);
                FastLine fastLine = series as FastLine;
                if (fastLine != null)
                {
                    line.Line.Width = fastLine.LinePen.Width;
                    line.Line.Style = fastLine.LinePen.Style;
                    line.Line.StepType = fastLine.Stairs ? StepType.ForwardStep : StepType.NonStep;
                }
                line.IsVisible = series.Visible;
                line.Label.IsVisible = series.ShowInLegend;
                if (series.CustomVertAxis != null)
                {
                    line.YAxisIndex = vertical.IndexOf(series.CustomVertAxis) + 1;
                }
                else if (series.VertAxis == VerticalAxis.Right)
                {
                    line.IsY2Axis = true;
                    pane.Y2Axis.IsVisible = Axes.Right.Visible;
                }
            }
            AxisChange();
        }

        private static void Draw(Axis axis, ZedGraph.Axis target)
        {
            target.IsVisible = axis.Visible;
            target.Title.Text = axis.Title.Text;
            target.Title.IsVisible = axis.Title.Visible;
            target.Title.FontSpec.Family = axis.Title.Font.Name;
            target.Title.FontSpec.Size = axis.Title.Font.Size;
            target.Title.FontSpec.FontColor = axis.Title.Color;
            target.Scale.FontSpec.Family = axis.Labels.Font.Name;
            target.Scale.FontSpec.Size = axis.Labels.Font.Size;
            target.Scale.FontSpec.FontColor = axis.Labels.Font.Color;
            target.MajorGrid.IsVisible = axis.Grid.Visible;
            target.Scale.MinAuto = axis.AutomaticMinimum;
            target.Scale.MaxAuto = axis.AutomaticMaximum;
            if (!axis.AutomaticMinimum)
            {
                target.Scale.Min = axis.Minimum;
            }
            if (!axis.AutomaticMaximum)
            {
                target.Scale.Max = axis.Maximum;
            }
        }
    }
}

namespace Steema.TeeChart.Drawing
{
    public enum ImageMode { Normal, Stretch, Tile }
}

namespace Steema.TeeChart.Styles
{
    public enum VerticalAxis { Left, Right }

    public class Series
    {
        public TChart Chart;
        public PointPairList Points = new PointPairList();
        public string Title = string.Empty;
        public Color Color = Color.Red;
        public bool Visible = true;
        public bool ShowInLegend = true;
        public VerticalAxis VertAxis;
        public Axis CustomVertAxis;

        public int Count
        {
            get { return Points.Count; }
        }

        /// <summary>The axis the series is drawn against: its custom axis, else the left or right one.</summary>
        public Axis GetVertAxis
        {
            get { return CustomVertAxis ?? (VertAxis == VerticalAxis.Right ? Chart.Axes.Right : Chart.Axes.Left); }
        }

        public void Add(double x, double y)
        {
            Points.Add(x, y);
            if (Chart != null)
            {
                Chart.Invalidate();
            }
        }

        public void Clear()
        {
            Points.Clear();
        }

        /// <summary>The smallest X of the points, 0 when there are none.</summary>
        public double MinXValue()
        {
            return XValue(System.Math.Min);
        }

        /// <summary>The largest X of the points, 0 when there are none.</summary>
        public double MaxXValue()
        {
            return XValue(System.Math.Max);
        }

        private double XValue(System.Func<double, double, double> pick)
        {
            double value = Points.Count > 0 ? Points[0].X : 0.0;
            foreach (PointPair point in Points)
            {
                value = pick(value, point.X);
            }
            return value;
        }
    }

    public class FastLine : Series
    {
        public ChartPen LinePen = new ChartPen();
        public bool Stairs;
        public bool DrawAllPoints = true;
    }
}
