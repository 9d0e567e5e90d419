/*
 * Displays live sensor readings on a TeeChart line chart. BindDataSource subscribes
 * QueueSensorData to a source's DataReceived event. That handler queues each sample onto the
 * form's UI thread with BeginInvoke, so the source may raise it from another thread.
 * DispatchSensorData then passes SensorSample data to AppendSample, which adds points to the seven
 * series that BuildSeries creates. RefreshChartStyle needs the base class's settings and resource
 * readers; it rebuilds the series and applies colours, fonts and titles. ToggleLegendLayout shows
 * or hides the state line and moves the axis bands to make room for it.
 */
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltelio;

public sealed class SensorChartForm : SensorChartBase
{
    private IContainer components;
    /// <summary>
    /// Set only through SetUseSampleIndex and read by RefreshChartStyle and AppendSample to pick a
    /// branch.
    /// </summary>
    private bool useSampleIndex = false;
    /// <summary>
    /// The most recently bound source, which Dispose and the finalizer detach from.
    /// </summary>
    private SensorDataSource dataSource;
    /// <summary>
    /// Custom vertical axis for the auxiliary value and its two alarm limits, placed in the upper
    /// band of the chart.
    /// </summary>
    private Axis secondaryAxis = new Axis();
    /// <summary>
    /// Custom horizontal axis, whose relative position ToggleLegendLayout changes with the layout.
    /// </summary>
    private Axis horizontalAxis = new Axis();

    public SensorChartForm()
    {
        this.InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if ((disposing && (this.components != null)))
        {
            this.components.Dispose();
        }
        // Removing the handler stops the source from calling QueueSensorData on a disposed form
        // and from holding a reference to it through the event.
        if (disposing && (this.dataSource != null))
        {
            this.dataSource.DataReceived -= new DeviceEvents.DeviceEventHandler(this.QueueSensorData);
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Sets the chart's fixed look: flat 2D, a legend positioned by explicit coordinates along the
    /// bottom, and margins in pixels. No series or axes exist yet; BuildSeries adds them later.
    /// </summary>
    private void InitializeComponent()
    {
        base.SuspendLayout();
#pragma warning disable CS0618 // Ardından 'SmoothingMode' türü veya üye kullanım dışı
        this.Chart.Aspect.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
#pragma warning restore CS0618 // Ardından 'SmoothingMode' türü veya üye kullanım dışı
        this.Chart.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        this.Chart.Aspect.View3D = false;
        this.Chart.Aspect.ZOffset = 0.0;
        this.Chart.Header.Lines = new string[] { "" };
        this.Chart.Legend.Alignment = LegendAlignments.Bottom;
        this.Chart.Legend.Bottom = 0;
        this.Chart.Legend.Brush.Gradient.Visible = true;
        this.Chart.Legend.Brush.Solid = false;
        this.Chart.Legend.CustomPosition = true;
        this.Chart.Legend.DividingLines.Width = 0;
        this.Chart.Legend.Left = 0;
        this.Chart.Legend.Right = 0;
        this.Chart.Legend.Shadow.Brush.Color = System.Drawing.Color.Transparent;
        this.Chart.Legend.TextSymbolGap = 4;
        this.Chart.Legend.Top = -355;
        this.Chart.Panel.MarginBottom = 25.0;
        this.Chart.Panel.MarginLeft = 2.0;
        this.Chart.Panel.MarginRight = 10.0;
        this.Chart.Panel.MarginTop = 0.0;
        this.Chart.Panel.MarginUnits = PanelMarginUnits.Pixels;
        this.Chart.Size = new System.Drawing.Size(0, 0);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.Name = StringResolver.Get(174368650);
        this.Size = new System.Drawing.Size(0, 0);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Detaches from the data source's event, as Dispose does; there is nothing to detach if
    /// BindDataSource was never called.
    /// </summary>
    ~SensorChartForm()
    {
        if (this.dataSource != null)
        {
            this.dataSource.DataReceived -= new DeviceEvents.DeviceEventHandler(this.QueueSensorData);
        }
    }

    /// <summary>
    /// Subscribes QueueSensorData to the source; calling this twice adds a second handler, and
    /// Dispose and the finalizer only detach from the most recently bound source.
    /// </summary>
    public void BindDataSource(SensorDataSource source)
    {
        this.dataSource = source;
        this.dataSource.DataReceived += new DeviceEvents.DeviceEventHandler(this.QueueSensorData);
    }

    /// <summary>
    /// Signature used with BeginInvoke so DispatchSensorData can be called with one sample.
    /// </summary>
    public delegate void SensorDataHandler(Teltelio.SensorData data);

    public void QueueSensorData(Teltelio.SensorData data)
    {
        // Samples are dropped while the form is hidden and when they carry no packet, since
        // AppendSample reads hexDataPacket. BeginInvoke returns at once and runs
        // DispatchSensorData later on the form's UI thread.
        if ((this.Visible && (data != null)) && (data.hexDataPacket != null))
        {
            base.BeginInvoke(new SensorDataHandler(this.DispatchSensorData), new object[] { data });
        }
    }

    public void DispatchSensorData(Teltelio.SensorData data)
    {
        // Only SensorSample data is plotted; any other SensorData is ignored.
        if (data is SensorSample)
        {
            this.AppendSample((SensorSample)data);
        }
    }

    public void RefreshChartStyle()
    {
        // Nothing is styled unless both settings readers have been set.
        if ((this.SettingsReader != null) && (this.AlternateSettingsReader != null))
        {
            // Either branch calls BuildSeries, which clears every plotted point, so calling this
            // method while data is shown empties the chart.
            if (!this.useSampleIndex)
            {
                this.BuildSeries();
            }
            else
            {
                this.BuildSeries();
            }
            this.Chart.Zoom.Animated = true;
            this.Chart.Panel.Gradient.StartColor = ColorParser.Parse(this.SettingsReader.GetValue(StringResolver.Get(174387348), StringResolver.Get(174387330), StringResolver.Get(174387381)));
            this.Chart.Panel.Gradient.EndColor = ColorParser.Parse(this.SettingsReader.GetValue(StringResolver.Get(174387348), StringResolver.Get(174387330), StringResolver.Get(174387360)));
            this.Chart.Panel.Gradient.MiddleColor = System.Drawing.Color.Empty;
            // Applies the same label font name, size and colour to every axis in Chart.Axes.
            for (int i = 0; (i < this.Chart.Axes.Count); i++)
            {
                this.Chart.Axes[i].Labels.Font.Name = this.SettingsReader.GetValue(StringResolver.Get(174387348), StringResolver.Get(174387295), StringResolver.Get(174387272));
                // The size setting is parsed as a double and truncated toward zero, so a value of
                // 9.7 gives a size of 9.
                this.Chart.Axes[i].Labels.Font.Size = ((int)(Convert.ToDouble(this.SettingsReader.GetValue(StringResolver.Get(174387348), StringResolver.Get(174387295), StringResolver.Get(174387321)))));
                this.Chart.Axes[i].Labels.Font.Color = ColorParser.Parse(this.SettingsReader.GetValue(StringResolver.Get(174387348), StringResolver.Get(174387295), StringResolver.Get(174387318)));
            }
            // The bottom title joins a language-specific resource text, a separator string and a
            // settings value. TimeUnitText keeps the resource part alone.
            this.Chart.Axes.Bottom.Title.Text = (this.ResourceTextReader.GetValue(StringResolver.Get(174387439), StringResolver.Get(174387302), this.Language)) + StringResolver.Get(174387208) + this.SettingsReader.GetValue(StringResolver.Get(174387200), StringResolver.Get(174387295), StringResolver.Get(174387261));
            this.TimeUnitText = this.ResourceTextReader.GetValue(StringResolver.Get(174387439), StringResolver.Get(174387302), this.Language);
            this.Chart.Axes.Left.Title.Text = (this.ResourceTextReader.GetValue(StringResolver.Get(174368688), StringResolver.Get(174388908), this.Language));
            this.Chart.Axes.Bottom.Title.Color = ColorParser.Parse(this.SettingsReader.GetValue(StringResolver.Get(174387200), StringResolver.Get(174387295), StringResolver.Get(174387655)));
            this.Chart.Axes.Left.Title.Color = ColorParser.Parse(this.SettingsReader.GetValue(StringResolver.Get(174387200), StringResolver.Get(174387295), StringResolver.Get(174387698)));
            this.Chart.Axes.Right.Title.Color = ColorParser.Parse(this.SettingsReader.GetValue(StringResolver.Get(174387200), StringResolver.Get(174387295), StringResolver.Get(174387681)));
            this.Chart.Axes.Bottom.Title.Font.Name = this.SettingsReader.GetValue(StringResolver.Get(174387200), StringResolver.Get(174387295), StringResolver.Get(174387615));
            this.Chart.Axes.Bottom.Title.Font.Size = System.Convert.ToInt32(this.SettingsReader.GetValue(StringResolver.Get(174387200), StringResolver.Get(174387295), StringResolver.Get(174387599)));
            this.Chart.Axes.Left.Title.Font.Name = this.SettingsReader.GetValue(StringResolver.Get(174387200), StringResolver.Get(174387295), StringResolver.Get(174387615));
            this.Chart.Axes.Left.Title.Font.Size = System.Convert.ToInt32(this.SettingsReader.GetValue(StringResolver.Get(174387200), StringResolver.Get(174387295), StringResolver.Get(174387599)));
            this.Chart.Axes.Right.Title.Font.Name = this.SettingsReader.GetValue(StringResolver.Get(174387200), StringResolver.Get(174387295), StringResolver.Get(174387615));
            this.Chart.Axes.Right.Title.Font.Size = System.Convert.ToInt32(this.SettingsReader.GetValue(StringResolver.Get(174387200), StringResolver.Get(174387295), StringResolver.Get(174387599)));
            // The custom vertical axes take the left title's font and are rotated 90 degrees, so
            // their titles read along the axis like the left one.
            this.ExtraAxis.Title.Font = this.Chart.Axes.Left.Title.Font;
            this.ExtraAxis.Title.Angle = 90;
            this.ExtraAxis.Title.Text = (this.ResourceTextReader.GetValue(StringResolver.Get(174387439), StringResolver.Get(174387635), this.Language));
            this.secondaryAxis.Title.Font = this.Chart.Axes.Left.Title.Font;
            this.secondaryAxis.Title.Angle = 90;
            this.secondaryAxis.Title.Text = (this.ResourceTextReader.GetValue(StringResolver.Get(174368688), StringResolver.Get(174368675), this.Language));
            // Left and right axes get the same padding at the top (50) and the bottom (3).
            this.Chart.Axes.Left.MaximumOffset = 50;
            this.Chart.Axes.Left.MinimumOffset = 3;
            this.Chart.Axes.Right.MaximumOffset = 50;
            this.Chart.Axes.Right.MinimumOffset = 3;
            // The legend uses the same gradient keys as the panel, read from a different section,
            // plus a pen colour and a width.
            this.Chart.Legend.Gradient.StartColor = ColorParser.Parse(this.SettingsReader.GetValue(StringResolver.Get(174387348), StringResolver.Get(174387621), StringResolver.Get(174387381)));
            this.Chart.Legend.Gradient.EndColor = ColorParser.Parse(this.SettingsReader.GetValue(StringResolver.Get(174387348), StringResolver.Get(174387621), StringResolver.Get(174387360)));
            this.Chart.Legend.Gradient.MiddleColor = System.Drawing.Color.Empty;
            this.Chart.Legend.Pen.Color = ColorParser.Parse(this.SettingsReader.GetValue(StringResolver.Get(174387348), StringResolver.Get(174387621), StringResolver.Get(174387536)));
            this.Chart.Legend.Pen.Width = System.Convert.ToInt32(this.SettingsReader.GetValue(StringResolver.Get(174387348), StringResolver.Get(174387621), StringResolver.Get(174387522)));
            // These two colours from the alternate reader are passed to ChartBackground together
            // with the image below.
            System.Drawing.Color color1 = ColorParser.Parse(this.AlternateSettingsReader.GetValue(StringResolver.Get(174387348), StringResolver.Get(174387572), StringResolver.Get(174387381)));
            System.Drawing.Color color2 = ColorParser.Parse(this.AlternateSettingsReader.GetValue(StringResolver.Get(174387348), StringResolver.Get(174387572), StringResolver.Get(174387360)));
            // The image path is the application's startup folder, joined by a separator string to
            // a file name from the settings.
            string imagePath = System.Windows.Forms.Application.StartupPath + StringResolver.Get(174387486) + this.AlternateSettingsReader.GetValue(StringResolver.Get(174387348), StringResolver.Get(174387572), StringResolver.Get(174387466));
            // The background is applied only when IsImageEnabled accepts the path and a flag
            // setting. Otherwise a message is shown and the process exits before Chart.Refresh
            // runs.
            if (ColorParser.IsImageEnabled(imagePath, this.AlternateSettingsReader.GetValue(StringResolver.Get(174387348), StringResolver.Get(174387572), StringResolver.Get(174387514))))
            {
                // The Bitmap constructor throws if the file at this path cannot be loaded as an
                // image.
                ChartBackground.Apply(new System.Drawing.Bitmap(System.Windows.Forms.Application.StartupPath + StringResolver.Get(174387486) + this.AlternateSettingsReader.GetValue(StringResolver.Get(174387348), StringResolver.Get(174387572), StringResolver.Get(174387466))));
                ChartBackground.Apply(color1, color2);
                // The transparency setting must be an integer string; Convert.ToInt32 throws on
                // anything else.
                ChartBackground.SetTransparency(System.Convert.ToInt32(this.AlternateSettingsReader.GetValue(StringResolver.Get(174387348), StringResolver.Get(174387572), StringResolver.Get(174387490))));
                ChartBackground.Apply(true);
                // The back wall's own gradient is switched off and the wall image stretched, so
                // the background set above is what shows.
                this.Chart.Walls.Back.Gradient.Visible = false;
                this.Chart.Walls.Back.ImageMode = ImageMode.Stretch;
                this.BackgroundSetting = this.AlternateSettingsReader.GetValue(StringResolver.Get(174387348), StringResolver.Get(174387572), StringResolver.Get(174390987));
            }
            else
            {
                MessageBox.Show(StringResolver.Get(174391026));
                // Environment.Exit ends the whole process, not just this form.
                System.Environment.Exit(0);
            }
            this.Chart.Refresh();
        }
    }

    /// <summary>
    /// Clears all series and custom axes and rebuilds seven lines and their three custom axes.
    /// </summary>
    public void BuildSeries()
    {
        // Clearing the series, both series lists and the custom axes first keeps repeated calls
        // from stacking duplicates. The axis objects are kept and added back below.
        this.Chart.Series.Clear();
        this.MainSeries.Clear();
        this.ExtraSeries.Clear();
        this.Chart.Axes.Custom.Clear();
        FastLine thisIsTempSeriesOfFirstLimit = new FastLine();
        FastLine thisIsTempSeriesOfSecondLimit = new FastLine();
        FastLine thisIsTempSeriesOfTempPc = new FastLine();
        FastLine thisIsTempSeriesOfTempAlarmMinimum = new FastLine();
        FastLine thisIsTempSeriesOfTempAlarmMaximum = new FastLine();
        FastLine thisIsTempSeriesOfAuxiliary = new FastLine();
        FastLine thisIsTempSeriesOfState = new FastLine();
        // ExtraAxis carries the 0/1 state line and starts hidden, matching the hidden state
        // series.
        this.ExtraAxis.Horizontal = false;
        this.ExtraAxis.Increment = 1.0;
        this.ExtraAxis.SetMinMax(0.0, 1.0);
        this.ExtraAxis.Grid.Visible = false;
        this.ExtraAxis.Visible = false;
        // secondaryAxis covers positions 60 to 100 of the chart height, and the left axis covers 0
        // to 55, which leaves a gap of 5 between the two bands.
        this.secondaryAxis.Horizontal = false;
        this.secondaryAxis.Increment = 1.0;
        this.secondaryAxis.SetMinMax(0.0, 300.0);
        this.secondaryAxis.Grid.Visible = true;
        this.secondaryAxis.Visible = true;
        this.secondaryAxis.StartPosition = 60.0;
        this.secondaryAxis.EndPosition = 100.0;
        this.secondaryAxis.MaximumOffset = 0;
        this.secondaryAxis.MinimumOffset = 8;
        this.secondaryAxis.Visible = true;
        this.Chart.Axes.Left.StartPosition = 0.0;
        this.Chart.Axes.Left.EndPosition = 55.0;
        // The right axis copies the left axis's band so both line up.
        this.Chart.Axes.Right.StartPosition = this.Chart.Axes.Left.StartPosition;
        this.Chart.Axes.Right.EndPosition = this.Chart.Axes.Left.EndPosition;
        this.horizontalAxis.Horizontal = true;
        this.horizontalAxis.RelativePosition = 45.0;
        this.horizontalAxis.Visible = true;
        // Order of the custom axes follows from these Add calls; all three are re-added after the
        // Clear above.
        this.Chart.Axes.Custom.Add(this.ExtraAxis);
        this.Chart.Axes.Custom.Add(this.secondaryAxis);
        this.Chart.Axes.Custom.Add(this.horizontalAxis);
        // Legend titles come from the resource reader in the current Language.
        thisIsTempSeriesOfFirstLimit.Title = (this.ResourceTextReader.GetValue(StringResolver.Get(174368688), StringResolver.Get(174368594), this.Language));
        thisIsTempSeriesOfSecondLimit.Title = (this.ResourceTextReader.GetValue(StringResolver.Get(174368688), StringResolver.Get(174368633), this.Language));
        thisIsTempSeriesOfTempPc.Title = (this.ResourceTextReader.GetValue(StringResolver.Get(174368688), StringResolver.Get(174388908), this.Language));
        thisIsTempSeriesOfTempAlarmMinimum.Title = (this.ResourceTextReader.GetValue(StringResolver.Get(174368688), StringResolver.Get(174368620), this.Language));
        thisIsTempSeriesOfTempAlarmMaximum.Title = (this.ResourceTextReader.GetValue(StringResolver.Get(174368688), StringResolver.Get(174368528), this.Language));
        thisIsTempSeriesOfAuxiliary.Title = (this.ResourceTextReader.GetValue(StringResolver.Get(174368688), StringResolver.Get(174368675), this.Language));
        thisIsTempSeriesOfState.Title = (this.ResourceTextReader.GetValue(StringResolver.Get(174390858), StringResolver.Get(174390908), this.Language));
        thisIsTempSeriesOfFirstLimit.Color = Color.RoyalBlue;
        thisIsTempSeriesOfSecondLimit.Color = Color.RoyalBlue;
        thisIsTempSeriesOfTempPc.Color = Color.RoyalBlue;
        thisIsTempSeriesOfTempAlarmMinimum.Color = Color.Firebrick;
        thisIsTempSeriesOfTempAlarmMaximum.Color = Color.Firebrick;
        thisIsTempSeriesOfAuxiliary.Color = Color.Firebrick;
        thisIsTempSeriesOfState.Color = Color.Sienna;
        thisIsTempSeriesOfFirstLimit.LinePen.Width = 2;
        thisIsTempSeriesOfSecondLimit.LinePen.Width = 2;
        thisIsTempSeriesOfTempPc.LinePen.Width = 2;
        thisIsTempSeriesOfState.LinePen.Width = 2;
        thisIsTempSeriesOfTempAlarmMinimum.LinePen.Width = 2;
        thisIsTempSeriesOfTempAlarmMaximum.LinePen.Width = 2;
        thisIsTempSeriesOfAuxiliary.LinePen.Width = 2;
        // The auxiliary value and its two alarm limits plot against secondaryAxis, and the state
        // line uses ExtraAxis. The temperature line and its limits stay on the chart's default
        // vertical axis.
        thisIsTempSeriesOfTempAlarmMinimum.CustomVertAxis = this.secondaryAxis;
        thisIsTempSeriesOfTempAlarmMaximum.CustomVertAxis = this.secondaryAxis;
        thisIsTempSeriesOfAuxiliary.CustomVertAxis = this.secondaryAxis;
        thisIsTempSeriesOfState.CustomVertAxis = this.ExtraAxis;
        // The state line starts hidden and out of the legend; ToggleLegendLayout switches both.
        thisIsTempSeriesOfState.ShowInLegend = false;
        // Stairs draws the state as steps, holding each value until the next sample.
        thisIsTempSeriesOfState.Stairs = true;
        thisIsTempSeriesOfState.Visible = false;
        thisIsTempSeriesOfFirstLimit.LinePen.Style = System.Drawing.Drawing2D.DashStyle.Dot;
        thisIsTempSeriesOfSecondLimit.LinePen.Style = System.Drawing.Drawing2D.DashStyle.Dot;
        thisIsTempSeriesOfTempAlarmMinimum.LinePen.Style = System.Drawing.Drawing2D.DashStyle.Dot;
        thisIsTempSeriesOfTempAlarmMaximum.LinePen.Style = System.Drawing.Drawing2D.DashStyle.Dot;
        // Every line except the auxiliary one has DrawAllPoints turned off.
        thisIsTempSeriesOfFirstLimit.DrawAllPoints = false;
        thisIsTempSeriesOfSecondLimit.DrawAllPoints = false;
        thisIsTempSeriesOfTempPc.DrawAllPoints = false;
        thisIsTempSeriesOfState.DrawAllPoints = false;
        thisIsTempSeriesOfTempAlarmMinimum.DrawAllPoints = false;
        thisIsTempSeriesOfTempAlarmMaximum.DrawAllPoints = false;
        this.Chart.Series.Add(thisIsTempSeriesOfTempPc);
        this.Chart.Series.Add(thisIsTempSeriesOfFirstLimit);
        this.Chart.Series.Add(thisIsTempSeriesOfSecondLimit);
        this.Chart.Series.Add(thisIsTempSeriesOfAuxiliary);
        this.Chart.Series.Add(thisIsTempSeriesOfTempAlarmMinimum);
        this.Chart.Series.Add(thisIsTempSeriesOfTempAlarmMaximum);
        this.Chart.Series.Add(thisIsTempSeriesOfState);
        this.Chart.Axes.Right.Grid.Visible = false;
        // The temperature line and both its limits share one vertical axis, so the two lines after
        // this act on the axis just given the range 0 to 100.
        thisIsTempSeriesOfTempPc.GetVertAxis.SetMinMax(0.0, 100.0);
        thisIsTempSeriesOfSecondLimit.GetVertAxis.AutomaticMaximum = true;
        thisIsTempSeriesOfSecondLimit.GetVertAxis.Automatic = true;
        // This replaces the 0 to 300 range given to secondaryAxis above, and the next lines turn
        // on automatic scaling for that axis.
        thisIsTempSeriesOfAuxiliary.GetVertAxis.SetMinMax(0.0, 100.0);
        thisIsTempSeriesOfAuxiliary.GetVertAxis.AutomaticMaximum = true;
        thisIsTempSeriesOfAuxiliary.GetVertAxis.Automatic = true;
        thisIsTempSeriesOfAuxiliary.Stairs = false;
        // A minimum of -0.1 lifts a state of 0 slightly above the lower edge of ExtraAxis, so it
        // stays visible.
        thisIsTempSeriesOfState.GetVertAxis.SetMinMax(-0.1, 1.0);
        // Only the temperature line and its two limits go into MainSeries; the state line goes
        // into ExtraSeries, which ToggleLegendLayout shows or hides.
        this.MainSeries.Add(thisIsTempSeriesOfFirstLimit);
        this.MainSeries.Add(thisIsTempSeriesOfSecondLimit);
        this.MainSeries.Add(thisIsTempSeriesOfTempPc);
        this.ExtraSeries.Add(thisIsTempSeriesOfState);
        // AppendSample plots nothing until this flag is set.
        this.SeriesReady = true;
        this.UpdateTimer.Enabled = true;
    }

    public void ClearSeries()
    {
        // Leaves ExtraSeries, the custom axes and SeriesReady as they are; BuildSeries restores
        // the series.
        this.Chart.Series.Clear();
        this.MainSeries.Clear();
    }

    /// <summary>
    /// Series indices are fixed by the Add order in BuildSeries: 0 PC temperature, 1 and 2 its first
    /// and second limit, 3 the auxiliary value, 4 and 5 its alarm minimum and maximum, 6 the on/off
    /// state.
    /// Reordering those Add calls changes which value lands on which line.
    /// </summary>
    public void AppendSample(SensorSample sample)
    {
        // StartTime is taken from the first sample received, even when the chart is stopped or
        // paused at that moment.
        if (this.IsFirstSample)
        {
            StartTime = System.DateTime.Now;
            IsFirstSample = false;
        }
        // Nothing is plotted while stopped or before BuildSeries has run. While paused, points are
        // skipped but the scroll check below still runs.
        if ((!this.IsStopped && this.SeriesReady))
        {
            if (!this.IsPaused)
            {
                LastSampleTime = System.DateTime.Now;
                // X time advances by each packet's interval, not by the clock: starting from 0,
                // three packets with IntervalMs 500 give 0.5, 1.0 and 1.5.
                ElapsedSeconds += sample.hexDataPacket.IntervalMs / 1000.0;
                if (!useSampleIndex)
                {
                    // UsePacketIndex chooses the X value: accumulated seconds, or the packet's
                    // Index.
                    if (!this.UsePacketIndex)
                    {
                        this.Chart.Series[0].Add(ElapsedSeconds, (double)sample.Temperature);
                        // Each limit line is rebuilt as two points spanning series 0's current X
                        // range, so it always covers the plotted data at the latest limit. Data
                        // from 0.5 to 3.0 with FirstLimit 40 gives the points (0.5, 40) and (3.0,
                        // 40).
                        this.Chart.Series[1].Clear();
                        this.Chart.Series[1].Add(this.Chart.Series[0].MinXValue(), (double)sample.FirstLimit);
                        this.Chart.Series[1].Add(this.Chart.Series[0].MaxXValue(), (double)sample.FirstLimit);
                        this.Chart.Series[2].Clear();
                        this.Chart.Series[2].Add(this.Chart.Series[0].MinXValue(), (double)sample.SecondLimit);
                        this.Chart.Series[2].Add(this.Chart.Series[0].MaxXValue(), (double)sample.SecondLimit);
                        this.Chart.Series[3].Add(ElapsedSeconds, sample.Auxiliary.Value);
                        this.Chart.Series[4].Clear();
                        this.Chart.Series[4].Add(this.Chart.Series[0].MinXValue(), sample.Auxiliary.FirstLimit);
                        this.Chart.Series[4].Add(this.Chart.Series[0].MaxXValue(), sample.Auxiliary.FirstLimit);
                        this.Chart.Series[5].Clear();
                        this.Chart.Series[5].Add(this.Chart.Series[0].MinXValue(), sample.Auxiliary.SecondLimit);
                        this.Chart.Series[5].Add(this.Chart.Series[0].MaxXValue(), sample.Auxiliary.SecondLimit);
                        // The state is converted to a double for the step line on ExtraAxis.
                        this.Chart.Series[6].Add(ElapsedSeconds, System.Convert.ToDouble(sample.Auxiliary.State));
                    }
                    else
                    {
                        // Packet Index is the X value here; the limit lines still span series 0's
                        // X range, now measured in index units.
                        this.Chart.Series[0].Add(sample.hexDataPacket.Index, (double)sample.Temperature);
                        this.Chart.Series[1].Clear();
                        this.Chart.Series[1].Add(this.Chart.Series[0].MinXValue(), (double)sample.FirstLimit);
                        this.Chart.Series[1].Add(this.Chart.Series[0].MaxXValue(), (double)sample.FirstLimit);
                        this.Chart.Series[2].Clear();
                        this.Chart.Series[2].Add(this.Chart.Series[0].MinXValue(), (double)sample.SecondLimit);
                        this.Chart.Series[2].Add(this.Chart.Series[0].MaxXValue(), (double)sample.SecondLimit);
                        this.Chart.Series[3].Add(sample.hexDataPacket.Index, sample.Auxiliary.Value);
                        this.Chart.Series[4].Clear();
                        this.Chart.Series[4].Add(this.Chart.Series[0].MinXValue(), sample.Auxiliary.FirstLimit);
                        this.Chart.Series[4].Add(this.Chart.Series[0].MaxXValue(), sample.Auxiliary.FirstLimit);
                        this.Chart.Series[5].Clear();
                        this.Chart.Series[5].Add(this.Chart.Series[0].MinXValue(), sample.Auxiliary.SecondLimit);
                        this.Chart.Series[5].Add(this.Chart.Series[0].MaxXValue(), sample.Auxiliary.SecondLimit);
                        this.Chart.Series[6].Add(sample.hexDataPacket.Index, System.Convert.ToDouble(sample.Auxiliary.State));
                    }
                }
                else
                {
                    if (!this.UsePacketIndex)
                    {
                        this.Chart.Series[0].Add(ElapsedSeconds, (double)sample.Temperature);
                        this.Chart.Series[1].Clear();
                        this.Chart.Series[1].Add(this.Chart.Series[0].MinXValue(), (double)sample.FirstLimit);
                        this.Chart.Series[1].Add(this.Chart.Series[0].MaxXValue(), (double)sample.FirstLimit);
                        this.Chart.Series[2].Clear();
                        this.Chart.Series[2].Add(this.Chart.Series[0].MinXValue(), (double)sample.SecondLimit);
                        this.Chart.Series[2].Add(this.Chart.Series[0].MaxXValue(), (double)sample.SecondLimit);
                        this.Chart.Series[3].Add(ElapsedSeconds, sample.Auxiliary.Value);
                        this.Chart.Series[4].Clear();
                        this.Chart.Series[4].Add(this.Chart.Series[0].MinXValue(), sample.Auxiliary.FirstLimit);
                        this.Chart.Series[4].Add(this.Chart.Series[0].MaxXValue(), sample.Auxiliary.FirstLimit);
                        this.Chart.Series[5].Clear();
                        this.Chart.Series[5].Add(this.Chart.Series[0].MinXValue(), sample.Auxiliary.SecondLimit);
                        this.Chart.Series[5].Add(this.Chart.Series[0].MaxXValue(), sample.Auxiliary.SecondLimit);
                        this.Chart.Series[6].Add(ElapsedSeconds, System.Convert.ToDouble(sample.Auxiliary.State));
                    }
                    else
                    {
                        this.Chart.Series[0].Add(sample.hexDataPacket.Index, (double)sample.Temperature);
                        this.Chart.Series[1].Clear();
                        this.Chart.Series[1].Add(this.Chart.Series[0].MinXValue(), (double)sample.FirstLimit);
                        this.Chart.Series[1].Add(this.Chart.Series[0].MaxXValue(), (double)sample.FirstLimit);
                        this.Chart.Series[2].Clear();
                        this.Chart.Series[2].Add(this.Chart.Series[0].MinXValue(), (double)sample.SecondLimit);
                        this.Chart.Series[2].Add(this.Chart.Series[0].MaxXValue(), (double)sample.SecondLimit);
                        this.Chart.Series[3].Add(sample.hexDataPacket.Index, sample.Auxiliary.Value);
                        this.Chart.Series[4].Clear();
                        this.Chart.Series[4].Add(this.Chart.Series[0].MinXValue(), sample.Auxiliary.FirstLimit);
                        this.Chart.Series[4].Add(this.Chart.Series[0].MaxXValue(), sample.Auxiliary.FirstLimit);
                        this.Chart.Series[5].Clear();
                        this.Chart.Series[5].Add(this.Chart.Series[0].MinXValue(), sample.Auxiliary.SecondLimit);
                        this.Chart.Series[5].Add(this.Chart.Series[0].MaxXValue(), sample.Auxiliary.SecondLimit);
                        this.Chart.Series[6].Add(sample.hexDataPacket.Index, System.Convert.ToDouble(sample.Auxiliary.State));
                    }
                }
            }
            // The scroll check runs once per sample that gets past the stopped and ready test,
            // paused or not.
            if (this.ShouldScroll())
            {
                ScrollToEnd();
            }
        }
    }

    public override void ToggleLegendLayout()
    {
        // Each call flips ExtraSeriesVisible and reassigns the vertical bands. Hidden: left 0 to
        // 55, secondaryAxis 60 to 100. Shown: left 0 to 50, secondaryAxis 55 to 85, ExtraAxis 90
        // to 100.
        if (this.ExtraSeriesVisible)
        {
            this.ExtraSeriesVisible = false;
            foreach (Series series in this.ExtraSeries)
            {
                series.Visible = this.ExtraSeriesVisible;
                // The state line leaves the legend along with being hidden.
                series.ShowInLegend = false;
            }
            this.Chart.Axes.Left.StartPosition = 0.0;
            this.Chart.Axes.Left.EndPosition = 55.0;
            this.secondaryAxis.StartPosition = 60.0;
            this.secondaryAxis.EndPosition = 100.0;
            // A band from 0 to 0 gives ExtraAxis no space while it is hidden.
            this.ExtraAxis.StartPosition = 0.0;
            this.ExtraAxis.EndPosition = 0.0;
            // horizontalAxis moves with the layout, to 45 here and to 50 when the state line is
            // shown.
            this.horizontalAxis.RelativePosition = 45.0;
            this.Chart.Axes.Right.StartPosition = this.Chart.Axes.Left.StartPosition;
            this.Chart.Axes.Right.EndPosition = this.Chart.Axes.Left.EndPosition;
            this.ExtraAxis.Visible = false;
            // The margin and legend shifts are relative, so they cancel out only because the two
            // branches run in turn, each flipping the flag.
            this.Chart.Panel.MarginBottom -= 7.0;
            this.Chart.Legend.Top += 10;
            this.Chart.Refresh();
            this.Chart.Invalidate();
            // The menu item's check mark follows the flag.
            this.ExtraSeriesMenuItem.Checked = this.ExtraSeriesVisible;
        }
        else if (!this.ExtraSeriesVisible)
        {
            this.ExtraSeriesVisible = true;
            foreach (Series series2 in this.ExtraSeries)
            {
                series2.Visible = this.ExtraSeriesVisible;
                series2.ShowInLegend = true;
            }
            this.Chart.Axes.Left.StartPosition = 0.0;
            this.Chart.Axes.Left.EndPosition = 50.0;
            this.secondaryAxis.StartPosition = 55.0;
            this.secondaryAxis.EndPosition = 85.0;
            this.ExtraAxis.StartPosition = 90.0;
            this.ExtraAxis.EndPosition = 100.0;
            this.horizontalAxis.RelativePosition = 50.0;
            this.Chart.Axes.Right.StartPosition = this.Chart.Axes.Left.StartPosition;
            this.Chart.Axes.Right.EndPosition = this.Chart.Axes.Left.EndPosition;
            // ExtraAxis gets the same padding as secondaryAxis received in BuildSeries: 0 at the
            // top and 8 at the bottom.
            this.ExtraAxis.MaximumOffset = 0;
            this.ExtraAxis.MinimumOffset = 8;
            this.ExtraAxis.Visible = true;
            this.Chart.Panel.MarginBottom += 7.0;
            this.Chart.Legend.Top -= 10;
            this.Chart.Refresh();
            this.Chart.Invalidate();
            this.ExtraSeriesMenuItem.Checked = this.ExtraSeriesVisible;
            // The ExtraAxis title stays hidden even while the axis itself is shown.
            this.ExtraAxis.Title.Visible = false;
        }
    }

    public void SetUseSampleIndex(bool value)
    {
        // Nothing is redrawn here; the value is used by the next call to RefreshChartStyle or
        // AppendSample.
        this.useSampleIndex = value;
    }
}
