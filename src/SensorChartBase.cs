using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

/// <summary>
/// Base of the temperature chart (SensorChartForm) and the sensor chart (SensorChartPanel): the
/// chart, filling the control, its context menu, the sensor list (shown by the sensor chart only)
/// and the plotting state.
/// The two charts name the chart, its readers and the extra axis differently, so each of these has
/// a second name that forwards to the first.
/// </summary>
public class SensorChartBase : UserControl
{
    public TChart graph = new TChart();
    public TranslationSource cal;
    public TranslationSource calProps;
    public TranslationSource translations;
    public string Language = string.Empty;
    public string TimeUnitText = string.Empty;
    public Axis customScale = new Axis();
    public List<Series> MainSeries = new List<Series>();
    public List<Series> ExtraSeries = new List<Series>();
    public bool SeriesReady;
    public bool IsStopped;
    public bool IsPaused;
    public bool IsFirstSample = true;
    public DateTime StartTime;
    public DateTime LastSampleTime;
    public double ElapsedSeconds;
    public bool UsePacketIndex;
    public bool ExtraSeriesVisible;
    public string BackgroundSetting = string.Empty;
    public ChartBackground ChartBackground;
    public System.Windows.Forms.Timer UpdateTimer = new System.Windows.Forms.Timer();
    public CheckedListBox sensorsCbx = new CheckedListBox();
    public ToolStripMenuItem ExtraSeriesMenuItem = new ToolStripMenuItem("Show state lines");
    private ToolStripMenuItem followNewestMenuItem = new ToolStripMenuItem("Follow newest");

    public SensorChartBase()
    {
        ChartBackground = new ChartBackground(graph);
        graph.Dock = DockStyle.Fill;
        ExtraSeriesMenuItem.Click += delegate { ToggleLegendLayout(); };
        followNewestMenuItem.CheckOnClick = true;
        followNewestMenuItem.Checked = true;
        graph.ContextMenuStrip = new ContextMenuStrip();
        graph.ContextMenuStrip.Items.AddRange(new ToolStripItem[] { ExtraSeriesMenuItem, followNewestMenuItem });
        sensorsCbx.Dock = DockStyle.Right;
        sensorsCbx.CheckOnClick = true;
        sensorsCbx.Enabled = false;
        sensorsCbx.Items.AddRange(new object[] { "Sensor 1", "Sensor 2", "Sensor 3", "Sensor 4" });
        // Only the first sensor's lines start visible in the sensor chart.
        sensorsCbx.SetItemChecked(0, true);
        sensorsCbx.ItemCheck += new ItemCheckEventHandler(OnSensorCheck);
        UpdateTimer.Interval = 250;
        UpdateTimer.Tick += delegate { graph.Invalidate(); };
        Controls.Add(graph);
    }

    public TChart Chart { get { return graph; } }
    public TranslationSource SettingsReader { get { return cal; } set { cal = value; } }
    public TranslationSource AlternateSettingsReader { get { return calProps; } set { calProps = value; } }
    public TranslationSource ResourceTextReader { get { return translations; } set { translations = value; } }
    public Axis ExtraAxis { get { return customScale; } }

    /// <summary>Shows or hides the extra lines; the charts that have more to move override it.</summary>
    public virtual void ToggleLegendLayout()
    {
        ExtraSeriesVisible = !ExtraSeriesVisible;
        ExtraSeriesMenuItem.Checked = ExtraSeriesVisible;
    }

    /// <summary>The state of the menu's "follow newest" item.</summary>
    public bool ShouldScroll()
    {
        return followNewestMenuItem.Checked;
    }

    /// <summary>Fits the bottom axis to the plotted points, so the newest one stands at its right end.</summary>
    public void ScrollToEnd()
    {
        double first = double.MaxValue;
        double newest = double.MinValue;
        foreach (Series series in graph.Series)
        {
            if (series.Count > 0)
            {
                first = Math.Min(first, series.MinXValue());
                newest = Math.Max(newest, series.MaxXValue());
            }
        }
        if (newest > first)
        {
            graph.Axes.Bottom.SetMinMax(first, newest);
        }
    }

    private void OnSensorCheck(object sender, ItemCheckEventArgs e)
    {
        bool[] visible = new bool[4];
        for (int i = 0; i < 4; i++)
        {
            visible[i] = (i == e.Index) ? (e.NewValue == CheckState.Checked) : sensorsCbx.GetItemChecked(i);
        }
        SensorChartPanel panel = this as SensorChartPanel;
        if (panel != null)
        {
            panel.SetSeriesVisible(visible);
        }
    }
}
