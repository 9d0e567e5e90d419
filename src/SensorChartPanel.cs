/*
 * Plots live sensor packets on a TeeChart chart. BindSource subscribes to a LogFilesModel's
 * PacketProcessed event. OnSensorDataReceived moves each packet to the UI thread, where
 * DispatchSensorData sends sample packets to AddDataPacket and other export packets to
 * UpdateSeriesAxes. ResetSeries builds the series list, and AddDataPacket, UpdateSeriesAxes and
 * SetSeriesVisible all rely on its fixed index layout. ApplyChartTheme calls ResetSeries and then
 * styles axes, legend and background from the cal and calProps settings. The inherited IsStopped,
 * IsPaused and SeriesReady flags decide whether incoming samples are plotted.
 */
using System;

using Steema.TeeChart.Styles;
using System.ComponentModel;

public sealed class SensorChartPanel : SensorChartBase
{
	/// <summary>
	/// One visibility flag per sensor. ResetSeries applies it through SetSeriesVisible, so after
	/// every rebuild only sensor 1's three lines show.
	/// </summary>
	bool[] chartLinesVisibilities = new bool[] { true, false, false, false };
	/// <summary>
	/// Packet source set by BindSource. It is kept so the handler can be detached on rebind and in
	/// Dispose.
	/// </summary>
	private LogFilesModel fpga;
	/// <summary>
	/// Three lines per sensor. Index i*3 is drawn solid and titled in the legend; i*3+1 and i*3+2
	/// are dotted and hidden from the legend. Together they fill chart series 0 to 11.
	/// </summary>
	Steema.TeeChart.Styles.FastLine[] firstLine = new Steema.TeeChart.Styles.FastLine[12];
	/// <summary>
	/// One step line per sensor, drawn on customScale and added as chart series 12 to 15.
	/// </summary>
	Steema.TeeChart.Styles.FastLine[] secondLine = new Steema.TeeChart.Styles.FastLine[4];
	private System.ComponentModel.IContainer components;

	public SensorChartPanel()
	{
		this.InitializeComponent();
		Controls.Add(sensorsCbx);
	}

	~SensorChartPanel()
	{
	}

	public void BindSource(LogFilesModel source)
	{
		// The previous source is detached first, so rebinding leaves the handler attached exactly
		// once. source must be non-null, because it is dereferenced right after.
		if (fpga != null)
		{
			fpga.PacketProcessed -= new DeviceEvents.DeviceEventHandler(OnSensorDataReceived);
		}
		this.fpga = source;
		fpga.PacketProcessed += new DeviceEvents.DeviceEventHandler(OnSensorDataReceived);
	}

	public void OnSensorDataReceived(Teltelio.SensorData sensorData)
	{
		// Packets that arrive while the panel is hidden are dropped, not queued. BeginInvoke posts
		// the work to the control's UI thread without blocking the caller, since WinForms controls
		// must be changed on that thread.
		if (this.Visible)
		{
			this.BeginInvoke(new SensorDataInvoker(DispatchSensorData), new object[] { sensorData });
		}
	}

	public void DispatchSensorData(Teltelio.SensorData sensorData)
	{
		// The hex packet type is tested first, so an object of that type always goes to
		// AddDataPacket. A packet of neither type is ignored.
		if (sensorData as ExportHexPacketData != null)
		{
			AddDataPacket((ExportHexPacketData)sensorData);
		}
		else if (sensorData as ExportPacketData != null)
		{
			UpdateSeriesAxes((ExportPacketData)sensorData);
		}
	}

	public void ApplyChartTheme()
	{
		// Without both settings sources, nothing is rebuilt or styled.
		if (cal == null || calProps == null)
		{
			return;
		}
		
		// Rebuilds every series and re-adds customScale before the axis and legend settings below
		// are applied to them.
		ResetSeries();
		
		graph.Zoom.Animated = true;
        graph.Panel.Gradient.StartColor = ColorParser.Parse(cal.GetValue("graphics", "graphColorFrom", "defaultValue"));
        graph.Panel.Gradient.EndColor = ColorParser.Parse(cal.GetValue("graphics", "graphColorFrom", "defaultValue2"));
        graph.Panel.Gradient.MiddleColor = System.Drawing.Color.Empty;

		for (int axisIndex = 0; axisIndex < graph.Axes.Count; axisIndex++)
		{
			graph.Axes[axisIndex].Labels.Font.Name = cal.GetValue("graphics", "calibFont", "fontName");
			// The size is parsed as a double and truncated, so a setting of 9.7 gives 9.
			graph.Axes[axisIndex].Labels.Font.Size = (int)Convert.ToDouble(cal.GetValue("graphics", "calibFont", "fontSize"));
			graph.Axes[axisIndex].Labels.Font.Color = ColorParser.Parse(cal.GetValue("graphics", "calibFont", "fontColor"));
		}

        graph.Axes.Bottom.Title.Text = translations.GetValue("properties_data", "varFormat", Language) + " (" + cal.GetValue("calibration_graph", "calibFont", "xAxisLabel");
		TimeUnitText = translations.GetValue("properties_data", "varFormat", Language);
        graph.Axes.Left.Title.Text = translations.GetValue("properties_data", "pressureFormat", Language) + " (" + cal.GetValue("calibration_graph", "calibFont", "MpaLabel");
        graph.Axes.Right.Title.Text = translations.GetValue("properties_data", "pressureFormat", Language) + " (" + cal.GetValue("calibration_graph", "calibFont", "MpaLabel");
        graph.Axes.Custom[0].Title.Text = translations.GetValue("properties_data", "timeFormat", Language);

        graph.Axes.Bottom.Title.Color = ColorParser.Parse(cal.GetValue("calibration_graph", "calibFont", "xColor"));
        graph.Axes.Left.Title.Color = ColorParser.Parse(cal.GetValue("calibration_graph", "calibFont", "TwColor"));
        graph.Axes.Right.Title.Color = ColorParser.Parse(cal.GetValue("calibration_graph", "calibFont", "RwColor"));

        graph.Axes.Bottom.Title.Font.Name = cal.GetValue("calibration_graph", "calibFont", "xFontName");
        graph.Axes.Bottom.Title.Font.Size = System.Convert.ToInt32(cal.GetValue("calibration_graph", "calibFont", "xFontSize"));
        graph.Axes.Left.Title.Font.Name = cal.GetValue("calibration_graph", "calibFont", "xFontName");
        graph.Axes.Left.Title.Font.Size = System.Convert.ToInt32(cal.GetValue("calibration_graph", "calibFont", "xFontSize"));
        graph.Axes.Right.Title.Font.Name = cal.GetValue("calibration_graph", "calibFont", "xFontName");
        graph.Axes.Right.Title.Font.Size = System.Convert.ToInt32(cal.GetValue("calibration_graph", "calibFont", "xFontSize"));
		
		customScale.Title.Font = graph.Axes.Left.Title.Font;
		customScale.Title.Angle = 90;

        graph.Legend.Gradient.StartColor = ColorParser.Parse(cal.GetValue("graphics", "graphColorLegend", "defaultValue"));
        graph.Legend.Gradient.EndColor = ColorParser.Parse(cal.GetValue("graphics", "graphColorLegend", "defaultValue2"));
        graph.Legend.Gradient.MiddleColor = System.Drawing.Color.Empty;
        graph.Legend.Pen.Color = ColorParser.Parse(cal.GetValue("graphics", "graphColorLegend", "borderColor"));
        graph.Legend.Pen.Width = Convert.ToInt32(cal.GetValue("graphics", "graphColorLegend", "borderWidth"));

        System.Drawing.Color color1, color2;

        color1 = ColorParser.Parse(calProps.GetValue("graphics", "backgroundPath", "defaultValue"));
        color2 = ColorParser.Parse(calProps.GetValue("graphics", "backgroundPath", "defaultValue2"));

        string imagePath = System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar + calProps.GetValue("graphics", "backgroundPath", "defaultValue3");
        // When the image check returns false, a message box is shown and the whole process ends
        // with exit code 0.
        if (ColorParser.IsImageEnabled(imagePath, calProps.GetValue("graphics", "backgroundPath", "defaultValue5")))
        {
            ChartBackground.SetImage(new System.Drawing.Bitmap(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar + calProps.GetValue("graphics", "backgroundPath", "defaultValue3")));
            ChartBackground.SetGradient(color1, color2);
            ChartBackground.SetShadow(Convert.ToInt32(calProps.GetValue("graphics", "backgroundPath", "defaultValue4")));
            ChartBackground.SetTransparent(true);
            graph.Walls.Back.Gradient.Visible = false;
            graph.Walls.Back.ImageMode = Steema.TeeChart.Drawing.ImageMode.Stretch;

            BackgroundSetting = calProps.GetValue("graphics", "backgroundPath", "errorMsg");
        }
        else
        {
            System.Windows.Forms.MessageBox.Show("Chyba s logem");
            System.Environment.Exit(0);
        }

        graph.Refresh();
	}

	/// <summary>
	/// Rebuilds every series and the custom axis. The order of adding sets the indexes that
	/// AddDataPacket and SetSeriesVisible depend on.
	/// </summary>
	public void ResetSeries()
	{
		// Clearing series, MainSeries and custom axes first keeps repeated calls from stacking
		// duplicate lines and axes.
		graph.Series.Clear();
        MainSeries.Clear();
		graph.Axes.Custom.Clear();

		// These two stay empty here. They sit on the left and right axes as series 16 and 17 and
		// are kept out of the legend.
		FastLine zoomLine = new FastLine();
		FastLine switchLine = new FastLine();
		zoomLine.VertAxis = VerticalAxis.Left;
		switchLine.VertAxis = VerticalAxis.Right;
		zoomLine.ShowInLegend = false;
		switchLine.ShowInLegend = false;

		// Custom Scale configuration
		customScale.Horizontal = false;
		// The step lines use a 0 to 1 axis that is never shown.
		customScale.Increment = 1.0;
		customScale.SetMinMax(0, 1);
		customScale.Grid.Visible = false;
		customScale.Visible = false;
		graph.Axes.Custom.Add(customScale);
		
		// FirstLines
		for (int i = 0; i < 12; i++)
		{
			firstLine[i] = new Steema.TeeChart.Styles.FastLine();
			firstLine[i].DrawAllPoints = false;
			firstLine[i].LinePen.Width = 2;
		}

		// SecondLines
		for (int i = 0; i < 4; i++)
		{
			secondLine[i] = new Steema.TeeChart.Styles.FastLine();
			secondLine[i].DrawAllPoints = false;
			secondLine[i].LinePen.Width = 2;
			secondLine[i].CustomVertAxis = customScale;
			secondLine[i].ShowInLegend = false;
            secondLine[i].Stairs = true;

            // Step lines start hidden when extra lines are off; AddDataPacket keeps that state
            // up to date.
            secondLine[i].Visible = ExtraSeriesVisible;
		}

		// SetTitles
		for (int i = 0; i < 4; i++)
		{
			// Only each sensor's solid line gets a title; the two dotted lines are hidden, so the
			// legend has one entry per sensor.
			firstLine[i * 3].Title = translations.GetValue("properties_data", "sensor" + (i + 1).ToString() + "Format", Language) + " (" + (i + 1).ToString() + ")";
			firstLine[i * 3 + 1].ShowInLegend = false;
			firstLine[i * 3 + 2].ShowInLegend = false;
		}
		
		System.Drawing.Color[] defaultColors, orderedColor;
		defaultColors = new System.Drawing.Color[4];
		// defaultColors gives all three lines of a sensor the same color. orderedColor below
		// colors the step lines.
		defaultColors[0] = ColorParser.Parse(cal.GetValue("calibration_graph", "sensor", "defaultValue"));
        defaultColors[1] = ColorParser.Parse(cal.GetValue("calibration_graph", "sensor", "defaultValue2"));
        defaultColors[2] = ColorParser.Parse(cal.GetValue("calibration_graph", "sensor", "LineColorProj"));
        defaultColors[3] = ColorParser.Parse(cal.GetValue("calibration_graph", "sensor", "LineColorVerif"));

		orderedColor = new System.Drawing.Color[4];
		orderedColor[0] = ColorParser.Parse(cal.GetValue("calibration_graph", "graphSeries", "defaultValue"));
		orderedColor[1] = ColorParser.Parse(cal.GetValue("calibration_graph", "graphSeries", "defaultValue2"));
		orderedColor[2] = ColorParser.Parse(cal.GetValue("calibration_graph", "graphSeries", "LineColorProj"));
		orderedColor[3] = ColorParser.Parse(cal.GetValue("calibration_graph", "graphSeries", "LineColorVerif"));

		int i1;
		for (i1 = 0; i1 < 4; i1++)
		{
			firstLine[i1 * 3].Color = defaultColors[i1];
			firstLine[i1 * 3 + 1].Color = defaultColors[i1];
			firstLine[i1 * 3 + 2].Color = defaultColors[i1];

			firstLine[i1 * 3].LinePen.Style = System.Drawing.Drawing2D.DashStyle.Solid;
			firstLine[i1 * 3 + 1].LinePen.Style = System.Drawing.Drawing2D.DashStyle.Dot;
			firstLine[i1 * 3 + 2].LinePen.Style = System.Drawing.Drawing2D.DashStyle.Dot;
			secondLine[i1].Color = orderedColor[i1];
		}

		// Adding order fixes the indexes: firstLine as 0 to 11, secondLine as 12 to 15, then
		// zoomLine and switchLine.
		for (int i = 0; i < 12; i++)
		{
			graph.Series.Add(firstLine[i]);
			MainSeries.Add(firstLine[i]);
		}
		for (int i = 0; i < 4; i++)
		{
			graph.Series.Add(secondLine[i]);
		}

		graph.Series.Add(zoomLine);
		graph.Series.Add(switchLine);

		// Setup Axis Math
		double percenAxis = 1.5;
		// Each axis gets a margin of 1.5 percent of its span on both ends: left runs from -0.15 to
		// 10.15, right from -15 to 1015.
		double minValueLeft = 0 - 10 * (percenAxis / 100);
		double maxValueLeft = 10 + 10 * (percenAxis / 100);
		double minValueRight = 0 - 1000 * (percenAxis / 100);
		double maxValueRight = 1000 + 1000 * (percenAxis / 100);
		
		graph.Axes.Left.SetMinMax(minValueLeft, maxValueLeft);
		graph.Axes.Right.SetMinMax(minValueRight, maxValueRight);

		graph.Axes.Right.Increment = 1;
		graph.Axes.Left.Increment = 1;
		
		// Visibility returns to chartLinesVisibilities on every rebuild, because SetSeriesVisible
		// does not store the array it is given.
		SetSeriesVisible(chartLinesVisibilities);

        // AddDataPacket plots nothing until this flag is set, and it is set only once every series
        // exists.
        SeriesReady = true;
        sensorsCbx.Enabled = true;
	}

	public void AddDataPacket(ExportHexPacketData sensorData)
	{
		// StartTime comes from the first packet even if plotting is stopped or paused at that
		// moment.
		if (IsFirstSample)
		{
			StartTime = DateTime.Now;
			IsFirstSample = false;
		}

		if (!IsStopped && SeriesReady)
		{
			// While paused, no points are added and ElapsedSeconds does not advance, but the view
			// may still scroll.
			if (!IsPaused)
			{
				LastSampleTime = System.DateTime.Now;
				// Time advances by the packet's interval, not by the clock. For example, an
				// IntervalMs of 250 adds 0.25 seconds.
				ElapsedSeconds += sensorData.hexDataPacket.IntervalMs / 1000.0;
				// The x value is either the running elapsed seconds or the packet's own Index.
				if (!UsePacketIndex)
				{
					for (int i = 0; i < 4 && i < graph.Series.Count; i++)
					{
						graph.Series[i * 3].Add(ElapsedSeconds, sensorData.xlSensors.SensorData1[i]);
						graph.Series[i * 3 + 1].Add(ElapsedSeconds, sensorData.xlSensors.SensorData2[i]);
						graph.Series[i * 3 + 2].Add(ElapsedSeconds, sensorData.xlSensors.SensorData3[i]);
						// Step values are offset by 0.15 - i*0.075, so sensors 1 to 4 are raised
						// 0.15, 0.075, 0 and -0.075. This keeps equal states from drawing over
						// each other on the custom axis. A value of 1 for sensor 2 is plotted at
						// 1.075.
						graph.Series[12 + i].Add(ElapsedSeconds, Convert.ToDouble(sensorData.chartVal[i]) + (0.15 - i * 0.075));
					}
				}
				else
				{
					for (int i = 0; i < 4 && i < graph.Series.Count; i++)
					{
						graph.Series[i * 3].Add(sensorData.hexDataPacket.Index, sensorData.xlSensors.SensorData1[i]);
						graph.Series[i * 3 + 1].Add(sensorData.hexDataPacket.Index, sensorData.xlSensors.SensorData2[i]);
						graph.Series[i * 3 + 2].Add(sensorData.hexDataPacket.Index, sensorData.xlSensors.SensorData3[i]);
						graph.Series[12 + i].Add(sensorData.hexDataPacket.Index, Convert.ToDouble(sensorData.chartVal[i]) + (0.15 - i * 0.075));
					}
				}

				for (int i = 0; i < 4 && i < graph.Series.Count; i++)
				{
					// With extra lines on, each step line shows only while the packet's Check flag
					// for its sensor is set. With them off, all four stay hidden.
					if (ExtraSeriesVisible)
					{
						secondLine[i].Visible = sensorData.buttonsValue.Check[i];
						secondLine[i].CustomVertAxis = customScale;
					}
					else
						secondLine[i].Visible = false;

				}
			}
			if (ShouldScroll())
				ScrollToEnd();
		}
	}

	public void UpdateSeriesAxes(ExportPacketData sensorData)
	{
		for (int i = 0; i < 4 && i < graph.Series.Count; i++)
		{
			// Sensor type 2 moves that sensor's three lines to the right axis (-15 to 1015); every
			// other type uses the left axis (-0.15 to 10.15). Both branches rebuild the solid
			// line's title the same way.
			if (sensorData.sensorTypes[i] == 2)
			{
				graph.Series[i * 3].VertAxis = VerticalAxis.Right;
				graph.Series[i * 3 + 1].VertAxis = VerticalAxis.Right;
				graph.Series[i * 3 + 2].VertAxis = VerticalAxis.Right;
				graph.Series[i * 3].Title = translations.GetValue("properties_data", "sensor" + (i + 1).ToString() + "Format", Language) + " (" + (i + 1).ToString() + ")";
			}
			else
			{
				graph.Series[i * 3].VertAxis = VerticalAxis.Left;
				graph.Series[i * 3 + 1].VertAxis = VerticalAxis.Left;
				graph.Series[i * 3 + 2].VertAxis = VerticalAxis.Left;
				graph.Series[i * 3].Title = translations.GetValue("properties_data", "sensor" + (i + 1).ToString() + "Format", Language) + " (" + (i + 1).ToString() + ")";
			}				
		}
	}

	/// <summary>
	/// checkBoxState needs at least four entries and the chart at least 12 series, so call it after
	/// ResetSeries. Only the first twelve series are changed.
	/// </summary>
	public void SetSeriesVisible(bool[] checkBoxState)
	{
		for (int i = 0; i < 4; i++)
		{
			graph.Series[i * 3].Visible = checkBoxState[i];
            graph.Series[i * 3 + 1].Visible = checkBoxState[i];
            graph.Series[i * 3 + 2].Visible = checkBoxState[i];
		}
		graph.Refresh();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		// Detaching here keeps the model's event from holding this panel and calling it after
		// disposal.
		if (disposing && fpga != null)
		{
			fpga.PacketProcessed -= new DeviceEvents.DeviceEventHandler(OnSensorDataReceived);
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
        this.SuspendLayout();
        graph.Aspect.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
        graph.Aspect.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        graph.Aspect.View3D = false;
        graph.Aspect.ZOffset = 0D;
        graph.Header.Lines = new string[] {
        string.Empty};
        graph.Legend.Alignment = Steema.TeeChart.LegendAlignments.Bottom;
        graph.Legend.Bottom = 0;
        graph.Legend.Brush.Gradient.Visible = true;
        graph.Legend.Brush.Solid = false;
        graph.Legend.CustomPosition = true;
        graph.Legend.DividingLines.Width = 0;
        graph.Legend.Left = 0;
        graph.Legend.Right = 0;
        graph.Legend.Shadow.Brush.Color = System.Drawing.Color.Transparent;
        graph.Legend.TextSymbolGap = 4;
        graph.Legend.Top = -41137;
        graph.Panel.MarginBottom = 25D;
        graph.Panel.MarginLeft = 2D;
        graph.Panel.MarginRight = 10D;
        graph.Panel.MarginTop = 0.25D;
        graph.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
        this.graph.Size = new System.Drawing.Size(0, 0);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.Name = "properties_data";
        this.Size = new System.Drawing.Size(0, 0);
        this.ResumeLayout(false);
	}

    /// <summary>
    /// Signature used with BeginInvoke to run DispatchSensorData on the UI thread.
    /// </summary>
    public delegate void SensorDataInvoker( Teltelio.SensorData sensorData);
}
