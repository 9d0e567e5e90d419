/*
 * Exercises ConverterSettingsPanel bound to a SensorDevice and shown through Host, so the panel's
 * timers poll the device and refill its boxes. Every test that needs a working panel builds it
 * with BoundPanel, which makes the same setup calls in a fixed order. The test then pumps the
 * message loop until a poll has landed before it types values or presses buttons. Writes are
 * checked by reading the device's stored settings back through a download event, and advanced mode
 * is checked through the panel's ActiveParams and the callback instead.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class ConverterSettingsPanelTests
{
    /// <summary>The panel joined as the main window joins it.</summary>
    private static ConverterSettingsPanel BoundPanel(SensorDevice device)
    {
        // Setup runs in this order: bind the device, set the texts and colour sources, language
        // and status view, create the timers, and finally refresh the texts once everything they
        // draw on is set.
        ConverterSettingsPanel panel = new ConverterSettingsPanel();
        panel.BindDevice(device);
        panel.Texts = Host.Texts;
        panel.Colors = Host.Settings;
        panel.LanguageCode = "en";
        panel.StatusView = new StatusView();
        // The polling timers exist only after this call, so a panel made with a bare constructor
        // has none, which the finalizer test relies on.
        panel.CreateTimers();
        panel.RefreshTexts();
        return panel;
    }

    /// <summary>The device's settings as a download reports them.</summary>
    private static Teltelio.SensCASSGSParams Download(SensorDevice device)
    {
        Teltelio.SensCASSGSParams reported = null;
        // The cast through as leaves reported null if the event delivers some other kind of data.
        DeviceEvents.DeviceEventHandler capture = data => reported = data as Teltelio.SensCASSGSParams;
        device.dataCollectorDownloadEvent += capture;
        // The result is read straight after this call and the handler is removed on the next line,
        // so the helper only sees a report raised during beginCalibrationDownload itself;
        // otherwise it returns null.
        device.beginCalibrationDownload();
        // Detaching keeps the device from holding this handler for the rest of the test, where the
        // panel's own polls raise the same event.
        device.dataCollectorDownloadEvent -= capture;
        return reported;
    }

    private static void Enter(ConverterSettingsPanel panel, string onCap, string offCap, string onDelay, string offDelay)
    {
        panel.OnCapBox.Text = onCap;
        panel.OffCapBox.Text = offCap;
        panel.OnDelayBox.Text = onDelay;
        panel.OffDelayBox.Text = offDelay;
    }

    private static Button Button(ConverterSettingsPanel panel, string name)
    {
        // The search takes in nested containers, and indexing [0] throws if no control has that
        // name.
        return (Button)panel.Controls.Find(name, true)[0];
    }

    [Fact]
    public void APollFillsTheBoxesWithTheEntryTheDeviceReports()
    {
        // Licence 2 makes the boxes editable and offers three output entries, where the basic
        // licence gives two read-only ones.
        SensorDevice device = new SensorDevice();
        device.SetLicense(2);
        // Delays are stored in tenths and shown in seconds, so 25 and 15 appear as "2.5" and
        // "1.5". Output logic 1 selects the second logic item, and entry 2 becomes the selected
        // parameter.
        device.calibrationWrite(60, 40, 25, 15, 1, 2);
        ConverterSettingsPanel panel = BoundPanel(device);
        using (new Host(panel))
        {
            // Waits, for ten seconds at most, until the first poll has copied the stored entry
            // into the boxes.
            Host.PumpUntil(() => panel.OnCapBox.Text == "60");

            Assert.Equal(new[] { "60", "40", "2.5", "1.5" }, new[] { panel.OnCapBox.Text, panel.OffCapBox.Text, panel.OnDelayBox.Text, panel.OffDelayBox.Text });
            Assert.Equal(1, panel.OutLogicBox.SelectedIndex);
            Assert.Equal(3, panel.ParamSelector.Items.Count);
            Assert.Equal(2, panel.ParamSelector.SelectedIndex);
            Assert.True(panel.OnCapBox.Enabled);
            Assert.Equal("Converter with sensor", panel.StatusView.CasSsText.Text);
        }
    }

    [Fact]
    public void UnderTheBasicLicenceTheBoxesAreReadOnlyAndOnlyTheTwoRelaysAreOffered()
    {
        SensorDevice device = new SensorDevice();
        // With no SetLicense call the device stays on the basic licence. The last argument, 1, is
        // the entry the selector should show.
        device.calibrationWrite(70, 20, 5, 5, 0, 1);
        ConverterSettingsPanel panel = BoundPanel(device);
        using (new Host(panel))
        {
            Host.PumpUntil(() => panel.OnCapBox.Text == "70");

            Assert.False(panel.OnCapBox.Enabled);
            Assert.False(panel.OffDelayBox.Enabled);
            Assert.Equal(new object[] { "Relay A", "Relay B" }, new object[] { panel.ParamSelector.Items[0], panel.ParamSelector.Items[1] });
            Assert.Equal(2, panel.ParamSelector.Items.Count);
            Assert.Equal(1, panel.ParamSelector.SelectedIndex);
        }
    }

    [Fact]
    public void ValidationFailsAndColoursTheBoxForEmptyTextANonNumberAValueOutOfRangeOrAnOnPointNotAboveTheOffPoint()
    {
        ConverterSettingsPanel panel = BoundPanel(new SensorDevice());
        using (new Host(panel))
        {
            // The on point 50 just above the off point 49 passes, and both delays 0 and 10 are
            // accepted, so the delay range includes both its ends.
            Enter(panel, "50", "49", "0", "10");
            Assert.True(panel.ValidateAll());

            Enter(panel, "", "40", "1", "1");
            Assert.False(panel.ValidateAll());
            Assert.Equal(Color.OrangeRed, panel.OnCapBox.BackColor);

            Enter(panel, "50", "4x", "1", "1");
            Assert.False(panel.ValidateAll());
            Assert.Equal(Color.OrangeRed, panel.OffCapBox.BackColor);

            // A delay of 10.5 is just past the upper end that the first case accepted.
            Enter(panel, "50", "40", "10.5", "1");
            Assert.False(panel.ValidateAll());
            Assert.Equal(Color.OrangeRed, panel.OnDelayBox.BackColor);

            // The box is reset first so that the colour check after the next entry depends only on
            // that entry.
            panel.OffDelayBox.BackColor = panel.NormalBackColor;
            // Equal on and off points fail the comparison, yet the off delay box keeps its normal
            // colour, because only the box holding a bad value is marked.
            Enter(panel, "50", "50", "1", "1");
            Assert.False(panel.ValidateAll());
            Assert.Equal(panel.NormalBackColor, panel.OffDelayBox.BackColor);
        }
    }

    [Fact]
    public void WriteSendsRoundedPointsAndDelaysInTenthsToTheSelectedEntryAndTheDevicesConfirmationEndsIt()
    {
        SensorDevice device = new SensorDevice();
        device.SetLicense(2);
        ConverterSettingsPanel panel = BoundPanel(device);
        using (new Host(panel))
        {
            // A device given no settings reports entry 0 on its first poll.
            Host.PumpUntil(() => panel.ParamSelector.SelectedIndex == 0);
            // The on point 42.6 is written rounded to 43, while the delays travel in tenths and
            // come back from the download as 2.5 and 0.4.
            Enter(panel, "42.6", "30", "2.5", "0.4");
            panel.OutLogicBox.SelectedIndex = 1;
            Button write = Button(panel, "Writetosensor");
            write.PerformClick();
            // The button stays disabled while the write waits for the device to confirm it.
            Assert.False(write.Enabled);
            Host.PumpUntil(() => write.Enabled);

            Teltelio.SensCASSGSParams stored = Download(device);
            Assert.True(write.Enabled);
            Assert.Equal(0, stored.paramNr);
            Assert.Equal(new[] { 43.0, 30.0, 2.5, 0.4 }, new[] { stored.conv.onCapValue[0], stored.conv.offCapValue[0], stored.conv.onDelay[0], stored.conv.offDelay[0] });
            Assert.Equal(1u, stored.outLogic[0]);

            // Once a poll has refilled the boxes, a text refresh leaves no output entry selected,
            // and a write then sends the first entry, closing.
            panel.OnCapBox.Text = "";
            // Emptying the box and waiting for "43" to return proves that a poll has run since the
            // write.
            Host.PumpUntil(() => panel.OnCapBox.Text == "43");
            panel.RefreshTexts();
            write.PerformClick();
            Host.PumpUntil(() => write.Enabled);
            // A write with no logic item selected stores 0, the closing logic.
            Assert.Equal(0u, Download(device).outLogic[0]);
        }
    }

    [Fact]
    public void InAdvancedModeTheValuesGoIntoTheActiveSettingsAndToTheCallbackInsteadOfTheDevice()
    {
        SensorDevice device = new SensorDevice();
        device.SetLicense(2);
        ConverterSettingsPanel panel = BoundPanel(device);
        // In advanced mode the write goes to ActiveParams and ApplyCallback, not to the device,
        // and ApplyIndex is passed to the callback as its first argument.
        panel.IsAdvanced = true;
        panel.ApplyIndex = 4;
        object[] applied = null;
        panel.ApplyCallback = (index, settings, target) => { applied = new object[] { index, settings, target }; return true; };
        using (new Host(panel))
        {
            // ActiveParams is set by the first poll, so the test waits for it before selecting
            // entry 1.
            Host.PumpUntil(() => panel.ActiveParams != null);
            panel.ParamSelector.SelectedIndex = 1;
            Enter(panel, "80", "20", "3", "4");
            panel.OutLogicBox.SelectedIndex = 1;
            Button write = Button(panel, "Writetosensor");
            write.PerformClick();
            // Without the device's confirmation the write gives up after its retries, and the polls
            // meanwhile leave the entered values in place.
            Host.PumpUntil(() => write.Enabled);

            // The callback receives ApplyIndex as a byte, the panel's ActiveParams and the bound
            // device.
            Assert.Equal(new object[] { (byte)4, panel.ActiveParams, device }, applied);
            Assert.Equal(new[] { "80", "20", "3", "4" }, new[] { panel.OnCapBox.Text, panel.OffCapBox.Text, panel.OnDelayBox.Text, panel.OffDelayBox.Text });
            Assert.Equal(new[] { 80.0, 20.0, 3.0, 4.0 }, new[] { panel.ActiveParams.conv.onCapValue[1], panel.ActiveParams.conv.offCapValue[1], panel.ActiveParams.conv.onDelay[1], panel.ActiveParams.conv.offDelay[1] });
            // Only entry 1's output logic changes to 1; entries 0 and 2 keep 0.
            Assert.Equal(new uint[] { 0, 1, 0 }, panel.ActiveParams.outLogic);
            // The device's own entry 1 is still 0, which shows the values never reached it.
            Assert.Equal(0.0, Download(device).conv.onCapValue[1]);
        }
    }

    /// <summary>
    /// The panel is built without BoundPanel, so CreateTimers never ran before its finalizer is
    /// called.
    /// </summary>
    [Fact]
    public void APanelWhoseTimersWereNeverCreatedIsFinalizedWithoutError()
    {
        // Run directly: an exception on the finalizer thread would end the program.
        typeof(ConverterSettingsPanel).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new ConverterSettingsPanel(), null);
    }

    [Fact]
    public void RefreshTextsPutsTheTextsFilesWordsOnTheLabelsAndButtons()
    {
        ConverterSettingsPanel panel = BoundPanel(new SensorDevice());
        using (new Host(panel))
        {
            // The button and label captions below come from the shipped texts file in English, set
            // through Texts and LanguageCode in BoundPanel.
            Assert.Equal("Read", Button(panel, "button_readValueFromSensX").Text);
            Assert.Equal("Write", Button(panel, "Writetosensor").Text);
            Assert.Equal("Top delay", panel.Controls.Find("labelTopDelay", true)[0].Text);
            Assert.Equal("Tail delay", panel.Controls.Find("labelTailDelay", true)[0].Text);
            Assert.Equal(new object[] { "Closing", "Opening" }, new object[] { panel.OutLogicBox.Items[0], panel.OutLogicBox.Items[1] });
            // panel7's background comes from the settings file, which BoundPanel assigns as
            // Colors.
            Assert.Equal(Color.FromArgb(236, 240, 245), panel.Controls.Find("panel7", true)[0].BackColor);
        }
    }
}
