/*
 * Tests SensorChartForm, whose BuildSeries makes the temperature line on series 0, limit lines on
 * series 1, 2, 4 and 5, and per-sample series 3 and 6. Samples come from a started
 * SensorDataSource or from QueueSensorData, and they are drawn only while the message loop runs,
 * so each test pumps until points appear. The last test checks that the menu item switches series
 * 6 and its extra axis on and off and puts the layout back as it was.
 */
using System.Reflection;
using Xunit;

public class TemperatureChartTests
{
    private static SensorChartForm BuildChart(SensorDataSource source)
    {
        // The texts and language are set before BuildSeries, and the data source is bound only
        // after the series exist.
        SensorChartForm chart = new SensorChartForm();
        chart.ResourceTextReader = Host.Texts;
        chart.Language = "en";
        chart.BuildSeries();
        chart.BindDataSource(source);
        return chart;
    }

    private static SensorSample Sample(int index, float temperature)
    {
        SensorSample sample = new SensorSample();
        sample.hexDataPacket = new Teltelio.HexDataPacket();
        sample.hexDataPacket.IntervalMs = 250;
        sample.hexDataPacket.Index = index;
        sample.Temperature = temperature;
        return sample;
    }

    /// <summary>
    /// The chart is never bound to a data source before its finalizer is called.
    /// </summary>
    [Fact]
    public void AChartThatWasNeverBoundIsFinalizedWithoutError()
    {
        // Run directly: an exception on the finalizer thread would end the program.
        typeof(SensorChartForm).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new SensorChartForm(), null);
    }

    [Fact]
    public void ReadingsFromTheDataSourceAreDrawnAtTheirElapsedTimeWithLimitLinesSpanningThem()
    {
        // Each row gives a 250 ms interval, an index, the temperature and six further values;
        // series 1, 2, 3, 4, 5 and 6 take them in order.
        SensorDataSource source = new SensorDataSource(Host.TempFile(
            "250;1;40;20;80;150;100;250;0",
            "250;2;42;21;81;160;100;250;1",
            "250;3;44;22;82;170;110;260;1"));
        SensorChartForm chart = BuildChart(source);
        using (new Host(chart))
        {
            source.Start();
            Host.PumpUntil(() => chart.Chart.Series[0].Count == 3);

            Steema.TeeChart.Styles.Series temperature = chart.Chart.Series[0];
            // X adds up the intervals in seconds, 0.25 per row, so the three samples land at 0.25,
            // 0.5 and 0.75.
            Assert.Equal(new[] { 0.25, 0.5, 0.75 }, new[] { temperature.Points[0].X, temperature.Points[1].X, temperature.Points[2].X });
            Assert.Equal(new[] { 40.0, 42.0, 44.0 }, new[] { temperature.Points[0].Y, temperature.Points[1].Y, temperature.Points[2].Y });
            foreach (int limit in new[] { 1, 2, 4, 5 })
            {
                // Each limit line keeps two points, from the first sample's X to the newest one's.
                Assert.Equal(2, chart.Chart.Series[limit].Count);
                Assert.Equal(0.25, chart.Chart.Series[limit].Points[0].X);
                Assert.Equal(0.75, chart.Chart.Series[limit].Points[1].X);
            }
            // Both ends of a limit line take the newest row's value, so series 5's first point is
            // already 260 from the third row.
            Assert.Equal(22.0, chart.Chart.Series[1].Points[1].Y);
            Assert.Equal(82.0, chart.Chart.Series[2].Points[1].Y);
            Assert.Equal(260.0, chart.Chart.Series[5].Points[0].Y);
            // Series 3 and 6 keep a point per sample; their third points are 170 and 1 from the
            // third row.
            Assert.Equal(170.0, chart.Chart.Series[3].Points[2].Y);
            Assert.Equal(1.0, chart.Chart.Series[6].Points[2].Y);
            // The bottom axis follows the newest point.
            Assert.Equal(0.75, chart.Chart.Axes.Bottom.Maximum);
        }
    }

    [Fact]
    public void WithPacketIndexTheXIsTheIndexAndPacketsThatAreNoSampleOrHaveNoHeaderAreDropped()
    {
        // The source is never started; the samples are queued by hand.
        SensorChartForm chart = BuildChart(new SensorDataSource(Host.Shipped("readings.txt")));
        using (new Host(chart))
        {
            chart.UsePacketIndex = true;
            // A status message carries a header but is not a sample, and a bare SensorSample has
            // no header, so both are dropped before the valid sample.
            StatusMessage notASample = new StatusMessage();
            notASample.hexDataPacket = new Teltelio.HexDataPacket();
            chart.QueueSensorData(notASample);
            chart.QueueSensorData(new SensorSample());
            chart.QueueSensorData(Sample(7, 30f));
            Host.PumpUntil(() => chart.Chart.Series[0].Count > 0);

            // Only the valid sample is drawn, at its index 7 and temperature 30.
            Assert.Equal(1, chart.Chart.Series[0].Count);
            Assert.Equal(7.0, chart.Chart.Series[0].Points[0].X);
            Assert.Equal(30.0, chart.Chart.Series[0].Points[0].Y);
        }
    }

    [Fact]
    public void TheMenuItemShowsTheStateLineAndItsAxisAndASecondClickRestoresTheFirstLayout()
    {
        SensorChartForm chart = BuildChart(new SensorDataSource(Host.Shipped("readings.txt")));
        double marginBottom = chart.Chart.Panel.MarginBottom;

        // The first click shows series 6 and its axis. The left axis ends at 50 instead of 55, and
        // the bottom margin grows by 7 to make room.
        chart.ExtraSeriesMenuItem.PerformClick();
        Assert.True(chart.Chart.Series[6].Visible);
        Assert.True(chart.Chart.Series[6].ShowInLegend);
        Assert.True(chart.ExtraAxis.Visible);
        Assert.True(chart.ExtraSeriesMenuItem.Checked);
        Assert.Equal(50.0, chart.Chart.Axes.Left.EndPosition);
        Assert.Equal(marginBottom + 7, chart.Chart.Panel.MarginBottom);

        // The second click hides them again and restores the end position 55 and the margin saved
        // before.
        chart.ExtraSeriesMenuItem.PerformClick();
        Assert.False(chart.Chart.Series[6].Visible);
        Assert.False(chart.ExtraAxis.Visible);
        Assert.False(chart.ExtraSeriesMenuItem.Checked);
        Assert.Equal(55.0, chart.Chart.Axes.Left.EndPosition);
        Assert.Equal(marginBottom, chart.Chart.Panel.MarginBottom);
    }
}
