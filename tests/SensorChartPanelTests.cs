/*
 * Tests SensorChartPanel once ApplyChartTheme has built its 18 series from the shipped settings
 * and texts. Sensor n, counted from 0 to 3, draws three data lines on series 3n, 3n+1 and 3n+2 and
 * a step line on series 12+n. Data arrives either from a LogFilesModel attached with BindSource
 * and read while the panel is shown, or by passing packets straight to DispatchSensorData.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Steema.TeeChart.Styles;
using Xunit;

public class SensorChartPanelTests
{
    /// <summary>
    /// The panel themed from the shipped files. It looks for the background image beside the
    /// running program, which under the test runner is the runner's folder, so the image setting
    /// here leads from that folder to the shipped image.
    /// </summary>
    private static SensorChartPanel ThemedPanel()
    {
        // Builds one parent step for each segment of the startup path. For "/a/b" the split gives
        // "", "a" and "b", so three steps lead from that folder to the root, and steps past the
        // root stay there.
        string up = string.Concat(Enumerable.Repeat(".." + Path.DirectorySeparatorChar, Application.StartupPath.Split(Path.DirectorySeparatorChar).Length));
        // Only the quoted image name in the settings text is replaced, so the rest of the file is
        // unchanged.
        string settings = File.ReadAllText(Host.Shipped("settings.xml"))
            .Replace("\"background.png\"", "\"" + up + Host.Shipped("background.png").TrimStart(Path.DirectorySeparatorChar) + "\"");
        SensorChartPanel panel = new SensorChartPanel();
        panel.cal = Host.Settings;
        // The edited copy is read from a temporary file, while cal keeps the original shipped
        // settings.
        panel.calProps = new TranslationSource(Host.TempFile(settings));
        panel.translations = Host.Texts;
        panel.Language = "en";
        // The theme reads cal, calProps and the texts, so it is applied only after all of them are
        // set.
        panel.ApplyChartTheme();
        return panel;
    }

    private static ExportHexPacketData Packet(int samples)
    {
        ExportHexPacketData packet = new ExportHexPacketData();
        packet.hexDataPacket = new Teltelio.HexDataPacket();
        packet.hexDataPacket.IntervalMs = 250;
        packet.hexDataPacket.Index = samples;
        packet.xlSensors.SensorData1 = new double[] { 1, 2, 3, 4 };
        packet.xlSensors.SensorData2 = new double[] { 1.5, 2.5, 3.5, 4.5 };
        packet.xlSensors.SensorData3 = new double[] { 0.5, 1.5, 2.5, 3.5 };
        packet.chartVal = new byte[] { 1, 0, 1, 0 };
        packet.buttonsValue.Check = new bool[] { true, false, true, true };
        return packet;
    }

    [Fact]
    public void TheThemeBuildsTheSeriesWithTheSettingsColoursAndTheTitlesFromTheTexts()
    {
        SensorChartPanel panel = ThemedPanel();

        // Twelve data lines, three for each of four sensors, plus four step lines.
        Assert.Equal(18, panel.graph.Series.Count);
        Assert.Equal(Color.FromArgb(65, 105, 225), panel.graph.Series[1].Color);
        Assert.Equal(Color.FromArgb(34, 139, 34), panel.graph.Series[3].Color);
        Assert.Equal(Color.FromArgb(0, 0, 139), panel.graph.Series[12].Color);
        Assert.Equal(System.Drawing.Drawing2D.DashStyle.Dot, ((FastLine)panel.graph.Series[2]).LinePen.Style);
        // The step lines use the panel's custom vertical scale rather than the left or right axis.
        Assert.Same(panel.customScale, panel.graph.Series[12].CustomVertAxis);
        Assert.Equal("Sensor (1)", panel.graph.Series[0].Title);
        Assert.Equal("Time (s)", panel.graph.Axes.Bottom.Title.Text);
        Assert.Equal("Pressure (MPa)", panel.graph.Axes.Left.Title.Text);
        Assert.Equal(Color.FromArgb(139, 0, 0), panel.graph.Axes.Right.Title.Color);
        Assert.NotNull(panel.graph.Walls.Back.Image);
        Assert.True(panel.graph.Series[0].Visible);
        // At first only the first sensor's lines are shown, so series 3, sensor 2's first line, is
        // hidden.
        Assert.False(panel.graph.Series[3].Visible);
        Assert.True(panel.sensorsCbx.Enabled);
    }

    [Fact]
    public void PacketsFromTheLogLandOnEachSensorsThreeLinesAndItsOffsetStepLine()
    {
        // Each row holds the interval in milliseconds, the packet index, a hex field, the three
        // sensor arrays, the step values and the check flags.
        LogFilesModel log = new LogFilesModel(Host.TempFile(
            "250;1;hex;1,2,3,4;1.5,2.5,3.5,4.5;0.5,1.5,2.5,3.5;1,0,1,0;1,1,1,1",
            "500;2;hex;1,2,3,4;1.5,2.5,3.5,4.5;0.5,1.5,2.5,3.5;1,1,0,0;1,1,1,1"));
        SensorChartPanel panel = ThemedPanel();
        panel.BindSource(log);
        using (new Host(panel))
        {
            log.Start();
            Host.PumpUntil(() => panel.graph.Series[0].Count == 2);

            for (int i = 0; i < 4; i++)
            {
                // X adds up each packet's interval in seconds: 0.25 after the first row, then 0.25
                // + 0.5 = 0.75 after the second.
                Assert.Equal(new[] { 0.25, 0.75 }, panel.graph.Series[i * 3].Points.Select(point => point.X));
                Assert.Equal(i + 1.0, panel.graph.Series[i * 3].Points[0].Y);
                Assert.Equal(i + 1.5, panel.graph.Series[i * 3 + 1].Points[0].Y);
                Assert.Equal(i + 0.5, panel.graph.Series[i * 3 + 2].Points[0].Y);
            }
            // Each sensor's step value is raised by an offset that falls by 0.075 per sensor,
            // 0.15, 0.075, 0 and -0.075, so step values 1, 0, 1, 0 give 1.15, 0.075, 1.0 and
            // -0.075. Rounding removes floating-point noise.
            Assert.Equal(new[] { 1.15, 0.075, 1.0, -0.075 }, Enumerable.Range(12, 4).Select(s => System.Math.Round(panel.graph.Series[s].Points[0].Y, 6)));
            Assert.Equal(new[] { 1.15, 1.075, 0.0, -0.075 }, Enumerable.Range(12, 4).Select(s => System.Math.Round(panel.graph.Series[s].Points[1].Y, 6)));
        }
    }

    [Fact]
    public void InSampleCountModeTheXIsTheSampleNumberAndShownStepLinesFollowTheCheckFlags()
    {
        SensorChartPanel panel = ThemedPanel();
        // With packet index mode on, X is the packet's Index, 7, instead of elapsed time.
        panel.UsePacketIndex = true;
        panel.DispatchSensorData(Packet(7));
        Assert.Equal(7.0, panel.graph.Series[0].Points[0].X);
        Assert.Equal(7.0, panel.graph.Series[15].Points[0].X);
        // Before the legend layout is toggled, the step lines stay hidden even though the packet
        // carries check flags.
        Assert.False(panel.graph.Series[12].Visible);

        panel.ToggleLegendLayout();
        panel.DispatchSensorData(Packet(8));
        Assert.True(panel.ExtraSeriesMenuItem.Checked);
        // After the toggle each step line's visibility copies its sensor's check flag, true,
        // false, true and true.
        Assert.Equal(new[] { true, false, true, true }, Enumerable.Range(12, 4).Select(s => panel.graph.Series[s].Visible));
    }

    [Fact]
    public void ASensorOfTypeTwoIsDrawnOnTheRightAxisAndTheOthersOnTheLeft()
    {
        SensorChartPanel panel = ThemedPanel();
        ExportPacketData types = new ExportPacketData();
        // Only type 2 moves a sensor to the right axis; types 0 and 1 both stay on the left.
        types.sensorTypes = new byte[] { 1, 2, 0, 1 };
        panel.DispatchSensorData(types);

        Assert.Equal(new[] { VerticalAxis.Left, VerticalAxis.Right, VerticalAxis.Left, VerticalAxis.Left },
            new[] { 0, 3, 6, 9 }.Select(s => panel.graph.Series[s].VertAxis).ToArray());
        // All three lines of the type-2 sensor move, including series 5, its third line.
        Assert.Equal(VerticalAxis.Right, panel.graph.Series[5].VertAxis);
        Assert.Equal("Sensor (2)", panel.graph.Series[3].Title);
    }

    [Fact]
    public void CheckingASensorInTheListShowsItsThreeLinesAndUncheckingHidesThem()
    {
        SensorChartPanel panel = ThemedPanel();
        // List item n stands for sensor n, so checking item 1 shows series 3 to 5 and unchecking
        // item 0 hides series 0 to 2.
        panel.sensorsCbx.SetItemChecked(1, true);
        panel.sensorsCbx.SetItemChecked(0, false);

        Assert.Equal(new[] { false, false, false, true, true, true, false },
            Enumerable.Range(0, 7).Select(s => panel.graph.Series[s].Visible));
    }
}
