/*
 * Builds the window and wires the program together. The constructor lays out the three tab pages
 * and loads the texts and settings XML from the program folder. It passes those readers and the
 * language to the two charts and the converter panel, binds each view to its data source, and only
 * then starts the two replays. The menu prints the chart on the selected tab or runs the companion
 * program.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The program's window: the temperature chart, the sensor chart and the converter settings on
/// three tabs, the status strip, and a menu to print the visible chart or launch the companion
/// program.
/// </summary>
internal sealed class MainWindow : Form
{
    private StyledTabControl tabs = new StyledTabControl();
    private SensorChartForm temperatureChart = new SensorChartForm();
    private SensorChartPanel sensorChart = new SensorChartPanel();
    private ConverterSettingsPanel converterPanel = new ConverterSettingsPanel();
    private StatusView statusView = new StatusView();

    public MainWindow(string readingsFile, string packetsFile)
    {
        Text = "Sensor charts";
        ClientSize = new Size(900, 600);
        MenuStrip menu = new MenuStrip();
        menu.Items.Add("Print", null, new EventHandler(PrintChart));
        menu.Items.Add("Launch", null, new EventHandler(LaunchProgram));
        tabs.Dock = DockStyle.Fill;
        AddPage("Temperature", temperatureChart);
        AddPage("Sensors", sensorChart);
        AddPage("Converter", converterPanel);
        Controls.Add(tabs);
        Controls.Add(statusView);
        Controls.Add(menu);
        MainMenuStrip = menu;

        // Both XML files are read from the program's folder, not from the folders of the readings
        // or packets files. TranslationSource loads its file in its constructor, so a missing file
        // makes XmlDocument.Load throw here, before the window is shown.
        string folder = Application.StartupPath + Path.DirectorySeparatorChar;
        TranslationSource texts = new TranslationSource(folder + "texts.xml");
        TranslationSource settings = new TranslationSource(folder + "settings.xml");
        const string language = "en";

        // The sensor chart gets the same settings reader under both of its settings names.
        sensorChart.cal = settings;
        sensorChart.calProps = settings;
        sensorChart.translations = texts;
        sensorChart.Language = language;
        sensorChart.ApplyChartTheme();
        temperatureChart.ResourceTextReader = texts;
        temperatureChart.Language = language;
        temperatureChart.BuildSeries();

        SensorDataSource readings = new SensorDataSource(readingsFile);
        temperatureChart.BindDataSource(readings);
        LogFilesModel packets = new LogFilesModel(packetsFile);
        sensorChart.BindSource(packets);
        converterPanel.BindDevice(new SensorDevice());

        converterPanel.Texts = texts;
        converterPanel.Colors = settings;
        converterPanel.LanguageCode = language;
        converterPanel.StatusView = statusView;
        converterPanel.CreateTimers();
        converterPanel.RefreshTexts();

        // The replays start only after every view is bound. A packet raised while its event has no
        // handler is dropped by the sources' null check.
        readings.Start();
        packets.Start();
    }

    private void AddPage(string title, Control content)
    {
        TabPage page = new TabPage(title);
        content.Dock = DockStyle.Fill;
        page.Controls.Add(content);
        tabs.TabPages.Add(page);
    }

    private void PrintChart(object sender, EventArgs e)
    {
        // Controls[0] is the content that AddPage put on the page. The converter page is not a
        // SensorChartBase, so for that tab image stays null and the printer gets no picture.
        SensorChartBase chart = tabs.SelectedTab.Controls[0] as SensorChartBase;
        Bitmap image = null;
        if (chart != null)
        {
            // The bitmap takes the chart's current on-screen size, so a larger window gives a
            // larger printed image.
            image = new Bitmap(chart.Chart.Width, chart.Chart.Height);
            chart.Chart.DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
        }
        // The job title is the tab caption plus the current date and time in the current culture,
        // for example "Sensors - " followed by that timestamp.
        new ChartPrinter(image, tabs.SelectedTab.Text + " - " + DateTime.Now, Font).ShowPrintDialog(true);
    }

    private void LaunchProgram(object sender, EventArgs e)
    {
        ProcessLauncher launcher = new ProcessLauncher();
        // When the launcher is not configured, only the message is shown and nothing is started.
        if (!launcher.IsConfigured)
        {
            MessageBox.Show("The companion program is not configured.");
            return;
        }
        MessageBox.Show(launcher.Launch() ? "The companion program is running." : "The companion program has ended.");
    }
}
