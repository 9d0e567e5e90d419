/*
 * Provides a WinForms panel for viewing and editing a sensor device's switching settings per
 * entry: two points in percent, two delays in seconds and an output logic choice. A 250 ms timer
 * asks the bound device for its calibration data. Replies arrive on a device event, are marshalled
 * to the UI thread and fill the boxes through PopulateFields, which clears timerChangeFlag so
 * polling pauses until a read, a load or a confirmed write sets it again. A write validates the
 * boxes and sends them to the device, directly or in advanced mode through ApplyCallback; a 500 ms
 * timer then resends until a status code confirms it or six ticks pass. BindDevice and
 * CreateTimers must both run before the panel is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class ConverterSettingsPanel : SettingsControlBase
{
    public string LanguageCode = string.Empty;
    public Color ErrorColor = Color.OrangeRed;
    public Color NormalBackColor = System.Drawing.SystemColors.Window;
    public Color HighlightColor = Color.DeepSkyBlue;
    /// <summary>
    /// Gates both polling and display: the 250 ms tick requests data only while this is true, and
    /// received parameters fill the boxes only while this is true. PopulateFields clears it; Load,
    /// readData and a confirmed write set it.
    /// </summary>
    private bool timerChangeFlag = true;

    /// <summary>
    /// RefreshTexts and the handlers look up texts and colors in these sources for LanguageCode, so
    /// they must be set before use.
    /// </summary>
    public TranslationSource Texts;
    public TranslationSource Themes;
    public TranslationSource Colors;
    private Teltelio.SensCASSGSParams defaultSolParams;
    public Teltelio.SensCASSGSParams ActiveParams;
    /// <summary>
    /// PopulateFields writes a translated text into its CasSsText for license 1 or 2.
    /// </summary>
    public StatusView StatusView;
    private ProgressDialog waitingMsgBox;
    /// <summary>
    /// Selector entries in index order: 0 and 1 are the relays, and the three-entry list below adds
    /// entry 2. RefreshTexts rewrites both arrays in place with translated text.
    /// </summary>
    private string[] configParamNames = new string[] { "Relay A", "Relay B" };
    private string[] configParamNames_Cass = new string[] { "Relay A", "Relay B", "Sensor" };
    private System.Windows.Forms.Timer updateTimer;
    private System.Windows.Forms.Timer timerSetSensorCollect;
    /// <summary>
    /// Counts updateTimer ticks since the last write; the write gives up once this exceeds 5.
    /// </summary>
    private int nrTimeCounter;
    /// <summary>
    /// Set by HandleStatusMessage when status code 160 or 161 arrives; cleared at the start of each
    /// write.
    /// </summary>
    private bool writeAcknowledged;
    /// <summary>
    /// Used only in advanced mode: validateSensorData passes ApplyIndex, ActiveParams and the
    /// device to it instead of writing directly, and ignores its bool result.
    /// </summary>
    public ApplyParamsHandler ApplyCallback;
    public byte ApplyIndex;
    /// <summary>
    /// Advanced mode keeps the four boxes enabled, lists all three selector entries and routes
    /// writes through ApplyCallback.
    /// </summary>
    public bool IsAdvanced;
    private SensorDevice device;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button writeData_Button;
    private System.Windows.Forms.Button button_readValueFromSensX;
    private System.Windows.Forms.Panel panel5;
    private System.Windows.Forms.Panel panel7;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHeader;
    private System.Windows.Forms.Label labelSetup;
    public System.Windows.Forms.ComboBox ParamSelector;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelValues;
    private System.Windows.Forms.Label labelClosing;
    private System.Windows.Forms.Label labelOpening;
    private System.Windows.Forms.Label labelTopDelay;
    private System.Windows.Forms.Label labelReferenceUnit;
    public System.Windows.Forms.ComboBox OutLogicBox;
    public System.Windows.Forms.TextBox OffDelayBox;
    public System.Windows.Forms.TextBox OnCapBox;
    public System.Windows.Forms.TextBox OffCapBox;
    public System.Windows.Forms.TextBox OnDelayBox;
    private System.Windows.Forms.Label labelUnitClosing;
    private System.Windows.Forms.Label labelUnitOpening;
    private System.Windows.Forms.Label labelUnitTopDelay;
    private System.Windows.Forms.Label labelUnitTailDelay;
    private System.Windows.Forms.Label labelTailDelay;

    public delegate bool ApplyParamsHandler(byte index, Teltelio.SensCASSGSParams parameters, DeviceEvents device);
    public delegate void SensorDataInvoker(Teltelio.SensorData data);  //To be able to use the object[] as a parameter

    #region Constructor

    public ConverterSettingsPanel()
    {
        InitializeComponent();
    }
    #endregion Constructor

    #region Destructor
    #region Termination code
    /// <summary>
    /// Stops polling and detaches from the device event if the panel is finalized.
    /// </summary>
    ~ConverterSettingsPanel()
    {
        if (timerSetSensorCollect != null)
        {
            timerSetSensorCollect.Enabled = false;
        }
        if (device != null)
        {
            device.dataCollectorDownloadEvent -= new DeviceEvents.DeviceEventHandler(OnSensorDataReceived);
        }
    }
    #endregion Termination code
    #endregion Destructor

    #region Initialization
    /// <summary>
    /// Replies from the device reach OnSensorDataReceived through this subscription; each call adds
    /// another subscription.
    /// </summary>
    public void BindDevice(SensorDevice data)
    {
        device = data;
        device.dataCollectorDownloadEvent += new DeviceEvents.DeviceEventHandler(OnSensorDataReceived);
    }

    /// <summary>
    /// Must run before a write: the write handler uses these timers without checking for null.
    /// </summary>
    public void CreateTimers()
    {
        // The write timer starts disabled; writeData_Button_Click enables it.
        updateTimer = new System.Windows.Forms.Timer();
        updateTimer.Interval = 500; // 500 ms  //How often to update in ms.
        updateTimer.Tick += new EventHandler(updateTimer_Tick);
        updateTimer.Enabled = false;  //Timer is disabled

        // The polling timer starts at once, but each tick checks visibility, timerChangeFlag and
        // the device before requesting anything.
        timerSetSensorCollect = new System.Windows.Forms.Timer();
        timerSetSensorCollect.Interval = 250;
        timerSetSensorCollect.Tick += new EventHandler(artificialClockDataCollect);
        timerSetSensorCollect.Enabled = true;  //Timer is enabled
    }

    #endregion Initialization

    #region Methods
    #region Public Methods

    //Translate components/messages
    public void RefreshTexts()
    {
        #region Set text in controls
        panel7.BackColor = ColorParser.translateRGB(Colors.findTranslation("FormColors", "PanelColor", LanguageCode));
        panel5.BackColor = ColorParser.translateRGB(Colors.findTranslation("FormColors", "PanelColor", LanguageCode));
        panel1.BackColor = ColorParser.translateRGB(Colors.findTranslation("FormColors", "PanelColor", LanguageCode));
        HighlightColor = ColorParser.translateRGB(Colors.findTranslation("FormColors", "TextBoxInversed", LanguageCode));

        // The selector itself is refilled from these arrays only on the next PopulateFields.
        configParamNames[0] = Texts.findTranslation("SensCass", "Relay", LanguageCode) + " A";
        configParamNames[1] = Texts.findTranslation("SensCass", "Relay", LanguageCode) + " B";

        configParamNames_Cass[0] = Texts.findTranslation("SensCass", "Relay", LanguageCode) + " A";
        configParamNames_Cass[1] = Texts.findTranslation("SensCass", "Relay", LanguageCode) + " B";
        configParamNames_Cass[2] = Texts.findTranslation("SensCass", "TransducerConfig", LanguageCode);
        // Rebuilding the list keeps index 0 as closing and 1 as opening, the index that
        // validateSensorData sends and StoreFieldValues stores.
        OutLogicBox.Items.Clear();
        OutLogicBox.Items.AddRange(new string[] { Texts.findTranslation("SensCass", "Closing", LanguageCode), Texts.findTranslation("SensCass", "Opening", LanguageCode) });
        labelSetup.Text = Texts.findTranslation("SensCass", "Setup", LanguageCode);

        labelClosing.Text = Texts.findTranslation("SensCass", "Closing", LanguageCode);
        labelOpening.Text = Texts.findTranslation("SensCass", "Opening", LanguageCode);
        labelTopDelay.Text = Texts.findTranslation("SensCass", "Range", LanguageCode);
        labelTailDelay.Text = Texts.findTranslation("SensCass", "OpenRelActIn", LanguageCode);
        labelReferenceUnit.Text = Texts.findTranslation("SensCass", "Output", LanguageCode);

        button_readValueFromSensX.Text = Texts.findTranslation("SensCass", "Readfromsensor", LanguageCode);
        writeData_Button.Text = Texts.findTranslation("SensCass", "Writetosensor", LanguageCode);
        #endregion Set text in controls
    }
    /// <summary>
    /// Runs on whichever thread raises the device event; BeginInvoke queues the handling onto the
    /// UI thread without waiting. Data arriving while the panel is hidden is dropped.
    /// </summary>
    public void OnSensorDataReceived(Teltelio.SensorData data)
    {
        if (this.Visible)
        {
            this.BeginInvoke(new SensorDataInvoker(DispatchSensorData), new object[] { data });
        }
    }
    /// <summary>
    /// Status messages go to HandleStatusMessage and parameter sets to OnParamsReceived; any other
    /// data type is ignored.
    /// </summary>
    public void DispatchSensorData(Teltelio.SensorData data)
    {
        if (data is StatusMessage)
        {
            HandleStatusMessage((StatusMessage)data);
            return;
        }
        if (data is Teltelio.SensCASSGSParams)
        {
            OnParamsReceived((Teltelio.SensCASSGSParams)data);
        }
    }
    public void HandleStatusMessage(StatusMessage message)
    {
        // updateTimer_Tick sees this flag on its next tick.
        if (message.Code == 160 || message.Code == 161)
        {
            writeAcknowledged = true;
        }
    }
    /// <summary>
    /// The received set becomes ActiveParams, which StoreFieldValues later edits, even when the
    /// boxes are not refreshed because timerChangeFlag is false.
    /// </summary>
    public void OnParamsReceived(Teltelio.SensCASSGSParams cmd)
    {
        defaultSolParams = cmd;
        ActiveParams = cmd;
        if (timerChangeFlag)
        {
            ShowParamSet(cmd);
        }
    }

    public void PopulateFields(Teltelio.SensCASSGSParams cmd, ushort paramNr)
    {
        if (cmd == null) return;

        // Clearing the flag here means one received set fills the boxes and polling then pauses
        // until the flag is set again.
        timerChangeFlag = false;
        // Any exception below is caught and ignored, leaving the fields filled only up to the
        // failing step.
        try
        {
            // License 1: without advanced mode the boxes are read-only and only the two relays are
            // listed, so a paramNr of 2 falls back to 0 (the first relay). In advanced mode all
            // three entries are listed.
            if (cmd.license == 1)
            {
                if (!IsAdvanced)
                {
                    OnCapBox.Enabled = false;
                    OffCapBox.Enabled = false;
                    OnDelayBox.Enabled = false;
                    OffDelayBox.Enabled = false;
                }
                if (paramNr > 1 && !IsAdvanced)
                {
                    paramNr = 0;
                } //Read A and B config only

                ParamSelector.Items.Clear();
                if (!IsAdvanced)
                {
                    ParamSelector.Items.AddRange(configParamNames);
                    ParamSelector.Text = configParamNames[paramNr];
                }
                else
                {
                    ParamSelector.Items.AddRange(configParamNames_Cass);
                    ParamSelector.Text = configParamNames_Cass[2];
                }
                StatusView.CasSsText.Text = Texts.findTranslation("SensCass", "CASphone", LanguageCode);
            }

            else if (cmd.license == 2)
            {
                // License 2 lists all three entries; the boxes are editable for entry 2 or in
                // advanced mode, and read-only for the relays otherwise.
                if (paramNr == 2 || IsAdvanced)
                {
                    OnCapBox.Enabled = true;
                    OffCapBox.Enabled = true;
                    OnDelayBox.Enabled = true;
                    OffDelayBox.Enabled = true;
                }
                else
                {
                    OnCapBox.Enabled = false;
                    OffCapBox.Enabled = false;
                    OnDelayBox.Enabled = false;
                    OffDelayBox.Enabled = false;
                }
                if (paramNr > 2)
                {
                    paramNr = 0;
                }

                ParamSelector.Items.Clear();
                ParamSelector.Items.AddRange(configParamNames_Cass);
                ParamSelector.Text = configParamNames_Cass[2];
                StatusView.CasSsText.Text = Texts.findTranslation("SensCass", "CASS", LanguageCode);
            }

            // Setting the index selects that entry, replacing the Text set above. Any license
            // other than 1 or 2 leaves the selector items as they were.
            ParamSelector.SelectedIndex = paramNr;

            OutLogicBox.SelectedIndex = (int)cmd.outLogic[paramNr];

            // F0 shows whole numbers, e.g. 42.6 as 43; the delays below use F1, e.g. 2.34 as 2.3.
            OnCapBox.Text = (cmd.conv.onCapValue[paramNr]).ToString("F0");

            OffCapBox.Text = (cmd.conv.offCapValue[paramNr]).ToString("F0");

            OnDelayBox.Text = (cmd.conv.onDelay[paramNr]).ToString("F1");

            OffDelayBox.Text = (cmd.conv.offDelay[paramNr]).ToString("F1");

            // Resets the normal color, clearing any error or highlight from earlier typing.
            OnCapBox.BackColor = NormalBackColor;
            OffCapBox.BackColor = NormalBackColor;
            OnDelayBox.BackColor = NormalBackColor;
            OffDelayBox.BackColor = NormalBackColor;
        }
        catch
        {
        }
    }
    /// <summary>
    /// Shows the entry the device reported in its own paramNr.
    /// </summary>
    public void ShowParamSet(Teltelio.SensCASSGSParams cmd)
    {
        this.PopulateFields(cmd, cmd.paramNr);
    }
    /// <summary>
    /// Reloads the boxes from ActiveParams for the chosen entry; an index outside 0..2 does
    /// nothing.
    /// </summary>
    private void ParamSelector_SelectionChangeCommitted(object sender, EventArgs e)
    {
        if (ParamSelector.SelectedIndex == 0)
        {
            PopulateFields(this.ActiveParams, 0);
        }
        else if (ParamSelector.SelectedIndex == 1)
        {
            PopulateFields(this.ActiveParams, 1);
        }
        else if (ParamSelector.SelectedIndex == 2)
        {
            PopulateFields(this.ActiveParams, 2);
        }
    }
    /// <summary>
    /// Reads SelectedIndex at click time, before a new choice is committed, so the current box
    /// values are saved into the entry still shown. StoreFieldValues saves nothing if any box fails
    /// validation.
    /// </summary>
    private void ParamSelector_MouseClick(object sender, EventArgs e)
    {
        StoreFieldValues(ParamSelector.SelectedIndex);
    }
    /// <summary>
    /// Re-enables polling each time the panel loads, so the next tick after loading requests fresh
    /// data.
    /// </summary>
    private void ConverterSettingsPanel_Load(object sender, EventArgs e)
    {
        timerChangeFlag = true;
    }
    /// <summary>
    /// Requests nothing itself: setting timerChangeFlag lets the next 250 ms polling tick request
    /// data, and the reply refills the boxes. The dialog shows for about 700 ms (200 + 200 + 300),
    /// and the UI thread sleeps between the DoEvents calls.
    /// </summary>
    private void readData(object sender, EventArgs e)
    {
        string msg = Texts.findTranslation("SensCass", "Reading", LanguageCode);
        timerChangeFlag = true;
        this.waitingMsgBox = new ProgressDialog();
        this.waitingMsgBox.setDisplayMsg(msg + "   ");
        waitingMsgBox.Show(this);
        Application.DoEvents();
        System.Threading.Thread.Sleep(200);
        this.waitingMsgBox.setDisplayMsg(msg + "..  ", true);
        Application.DoEvents();
        System.Threading.Thread.Sleep(200);
        this.waitingMsgBox.setDisplayMsg(msg + ".   ", true);
        Application.DoEvents();
        System.Threading.Thread.Sleep(300);
        this.waitingMsgBox.Close();
    }
    /// <summary>
    /// Runs every 500 ms after a write. Ticks 1 to 5 resend the values while no confirmation has
    /// arrived. A confirmation on any tick stops the timer, resumes polling and re-enables the
    /// button. Without one, tick 6 shows the error text for about a second and closes the dialog.
    /// Counting the send in the click handler, at most six sends go out over about three seconds.
    /// After a timeout timerChangeFlag stays false, so polling resumes only after a read or a load.
    /// </summary>
    private void updateTimer_Tick(object sender, EventArgs e)
    {
        string msg = Texts.findTranslation("SensCass", "Writing", LanguageCode);
        string msgError = Texts.findTranslation("SensCass", "Error", LanguageCode);

        this.nrTimeCounter++;

        if (writeAcknowledged == false && nrTimeCounter <= 5)
        {
            this.validateSensorData();

            this.waitingMsgBox.setDisplayMsg(msg + ".  ", true);
        }

        else if (writeAcknowledged == true)
        {
            updateTimer.Enabled = false;
            timerChangeFlag = true;
            this.waitingMsgBox.Close();

            writeData_Button.Enabled = true;
        }

        else if (nrTimeCounter > 5)
        {
            updateTimer.Enabled = false;
            updateTimer.Stop();
            if (waitingMsgBox != null)
            {
                this.waitingMsgBox.setDisplayMsg(msgError, true);
            }
            Application.DoEvents();
            System.Threading.Thread.Sleep(1000);
            this.waitingMsgBox.Close();
            System.Threading.Thread.Sleep(100);
            Application.DoEvents();
            writeData_Button.Enabled = true;
        }
    }  //Writes data every x second.
    #endregion Public Methods

    #region Private Methods
    /// <summary>
    /// Returns true only for a number within min..max inclusive. Empty or non-numeric text and
    /// values out of range turn the box OrangeRed and return false. The message names the field's
    /// unit, % or sec.
    /// </summary>
    public bool ValidateRange(TextBox text, double min, double max, bool displayMessage)
    {
        String textString = text.Text;

        try
        {
            if (textString != string.Empty)
            {
                // Both bounds are inclusive: with 1..100, the values 1 and 100 pass and 0.5 fails.
                if (Convert.ToDouble(textString) >= min && Convert.ToDouble(textString) <= max)
                {
                    return true;
                }
                else
                {
                    if (displayMessage)
                    {
                        ColorParser.displayMessageFromString(Texts.findTranslation("General", "MustBeBetween", LanguageCode) +
                            "\t " + String.Format("{0}", min) +
                            "\t " + String.Format("{0}", max) + "(" + (text == OnDelayBox || text == OffDelayBox ? labelUnitTopDelay.Text : labelUnitClosing.Text) + ")"
                            );
                    }
                    text.BackColor = Color.OrangeRed;
                    return false;
                }
            }
            else
            {
                if (displayMessage)
                {
                    ColorParser.displayMessageFromString(Texts.findTranslation("General", "MustBeANumber", LanguageCode));
                }
                text.BackColor = Color.OrangeRed;
                return false;
            }
        }
        catch
        {
            // Reached when the text does not parse, for example "abc".
            if (displayMessage)
            {
                ColorParser.displayMessageFromString(Texts.findTranslation("General", "MustBeANumber", LanguageCode));
            }
            text.BackColor = Color.OrangeRed;
            return false;
        }
    }
    /// <summary>
    /// Both points are rounded to whole numbers before comparing, and closing must exceed opening
    /// by at least 1. For example 60.4 and 59.6 both round to 60, giving a difference of 0, so the
    /// check fails. Range failures return false without a message.
    /// </summary>
    private bool testTextBox(bool displayMessage)
    {
        if (ValidateRange(OnCapBox, 1, 100, false) && ValidateRange(OffCapBox, 1, 100, false))
        {
            int tempClosingPoint = Convert.ToInt32(Convert.ToDouble(OnCapBox.Text));
            int tempOpeningPoint = Convert.ToInt32(Convert.ToDouble(OffCapBox.Text));

            int checkDif = tempClosingPoint - tempOpeningPoint;
            if (checkDif < 1)
            {
                if (displayMessage)
                {
                    MessageBox.Show(Texts.findTranslation("SensCass", "must_be_greater_than", LanguageCode));
                }
                return false;
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// Matches on the designer Name values, not the field names, so changing a control's Name in
    /// InitializeComponent stops its check. Percent boxes allow 1..100 and delay boxes 0..10.
    /// </summary>
    private void textBox_KeyUp(object sender, KeyEventArgs e)
    {
        TextBox textbox = (TextBox)sender;
        textbox.BackColor = this.HighlightColor;
        switch (textbox.Name)
        {
            case "setpointClose_TextBox":
                ValidateRange(textbox, 1, 100, true);
                break;
            case "setpointOpen_TextBox":
                ValidateRange(textbox, 1, 100, true);
                break;
            case "topDelay_TextBox":
                ValidateRange(textbox, 0, 10, true);
                break;
            case "tailDelay_TextBox":
                ValidateRange(textbox, 0, 10, true);
                break;
        }
    }
    /// <summary>
    /// Only the two percent boxes check their ordering on leaving; delays are checked only while
    /// typing.
    /// </summary>
    private void textBox_Leave(object sender, EventArgs e)
    {
        TextBox textbox = (TextBox)sender;

        switch (textbox.Name)
        {
            case "setpointClose_TextBox":
                testTextBox(true);
                break;
            case "setpointOpen_TextBox":
                testTextBox(true);
                break;
        }
    }
    /// <summary>
    /// If validation fails, nothing is sent and the button stays enabled. Otherwise the progress
    /// dots take about 600 ms before the first send.
    /// </summary>
    private void writeData_Button_Click(object sender, EventArgs e)
    {
        if (ValidateAll())
        {
            string msg = Texts.findTranslation("SensCass", "Writing", LanguageCode);
            writeData_Button.Enabled = false;
            this.waitingMsgBox = new ProgressDialog();
            this.waitingMsgBox.setDisplayMsg(msg + "   ");
            waitingMsgBox.Show(this);
            Application.DoEvents();
            System.Threading.Thread.Sleep(200);
            this.waitingMsgBox.setDisplayMsg(msg + "..  ", true);
            Application.DoEvents();
            System.Threading.Thread.Sleep(200);
            this.waitingMsgBox.setDisplayMsg(msg + ".   ", true);
            Application.DoEvents();
            System.Threading.Thread.Sleep(200);
            writeAcknowledged = false;
            nrTimeCounter = 0;
            validateSensorData();
            updateTimer.Enabled = true;
            // Polling must not refill the boxes before the device confirms, or the retries would
            // resend its old values; the confirmation sets the flag again.
            timerChangeFlag = false;
            return;
        }
        MessageBox.Show(Texts.findTranslation("General", "MustBeANumber", LanguageCode));
    }
    /// <summary>
    /// Runs the checks in order and stops at the first failure, so only boxes up to that one may
    /// turn OrangeRed; none of them shows a message.
    /// </summary>
    public bool ValidateAll()
    {
        return (ValidateRange(OnCapBox, 1, 100, false) &&
        ValidateRange(OffCapBox, 1, 100, false) &&
        ValidateRange(OnDelayBox, 0, 10, false) &&
        ValidateRange(OffDelayBox, 0, 10, false) &&
        testTextBox(false)
        );
    }
    private void validateSensorData()
    {
        if (ValidateAll())
        {
            // The selected index picks the channel: 0 and 1 are the relays and 2 the sensor entry,
            // and with no entry selected (-1), the first. This call runs only after ValidateAll
            // passes, so a failed check sends nothing.
            uint chnr = (uint)Math.Max(0, ParamSelector.SelectedIndex);

            // Percent values are rounded to whole numbers, e.g. 42.6 becomes 43. Delays are sent
            // in tenths of a second, e.g. 1.3 sec becomes 13.
            uint CapValOn = Convert.ToUInt32(Convert.ToDouble(OnCapBox.Text));
            uint CapValOff = Convert.ToUInt32(Convert.ToDouble(OffCapBox.Text));
            uint CapDelayOn = Convert.ToUInt32(Convert.ToDouble(OnDelayBox.Text) * 10);
            uint CapDelayOff = Convert.ToUInt32(Convert.ToDouble(OffDelayBox.Text) * 10);
            // With no entry selected (-1) the first entry, closing, is sent.
            uint LogicOpen = Convert.ToUInt32(Math.Max(0, OutLogicBox.SelectedIndex));

            // Outside advanced mode the values go straight to the device for channel chnr. In
            // advanced mode they are stored into ActiveParams at the selected entry and handed to
            // ApplyCallback, if one is set.
            if (!IsAdvanced)
            {
                this.device.calibrationWrite(CapValOn, CapValOff, CapDelayOn, CapDelayOff, LogicOpen, chnr);
            }
            else
            {
                StoreFieldValues(ParamSelector.SelectedIndex);
                if (ApplyCallback != null)
                {
                    this.ApplyCallback(ApplyIndex, ActiveParams, device);
                }
            }
        }
    }
    /// <summary>
    /// Saves the boxes into ActiveParams at paramNr only if every check passes; otherwise nothing
    /// changes. The logic index maps 0 to false and 1 to true, and ConvertedToRawData runs after
    /// all five values are set.
    /// </summary>
    public void StoreFieldValues(int paramNr)
    {
        if (ValidateAll())
        {
            ActiveParams.conv.onCapValue[paramNr] = Convert.ToDouble(OnCapBox.Text);
            ActiveParams.conv.offCapValue[paramNr] = Convert.ToDouble(OffCapBox.Text);
            ActiveParams.conv.onDelay[paramNr] = Convert.ToDouble(OnDelayBox.Text);
            ActiveParams.conv.offDelay[paramNr] = Convert.ToDouble(OffDelayBox.Text);
            ActiveParams.conv.outLogic[paramNr] = Convert.ToBoolean(OutLogicBox.SelectedIndex);
            //convert to raw data
            ActiveParams.ConvertedToRawData();
        }
    }
    /// <summary>
    /// Polling tick every 250 ms: requests a calibration download only while the panel is visible,
    /// a device is bound and timerChangeFlag is set.
    /// </summary>
    private void artificialClockDataCollect(object sender, EventArgs e)
    {
        if (this.Visible && timerChangeFlag == true && device != null)
        {
            device.beginCalibrationDownload();
        }
    }
    #endregion Private Methods
    #endregion Methods
    #region Dispose code
    /// <summary>
    /// Detaches from the device and disposes both timers. A non-null updateTimer stands for both,
    /// since CreateTimers creates them together.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        if (disposing && device != null)
        {
            device.dataCollectorDownloadEvent -= new DeviceEvents.DeviceEventHandler(OnSensorDataReceived);
        }
        if (disposing && updateTimer != null)
        {
            updateTimer.Dispose();
            timerSetSensorCollect.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion Dispose code

    #region Component Designer generated code
    /// <summary>
    /// Names set here, such as setpointClose_TextBox for OnCapBox, are what textBox_KeyUp and
    /// textBox_Leave switch on. The selector's three default entries are replaced when
    /// PopulateFields handles license 1 or 2.
    /// </summary>
    private void InitializeComponent()
    {
        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.panel1 = new System.Windows.Forms.Panel();
        this.writeData_Button = new System.Windows.Forms.Button();
        this.button_readValueFromSensX = new System.Windows.Forms.Button();
        this.panel5 = new System.Windows.Forms.Panel();
        this.tableLayoutPanelValues = new System.Windows.Forms.TableLayoutPanel();
        this.labelClosing = new System.Windows.Forms.Label();
        this.labelOpening = new System.Windows.Forms.Label();
        this.labelTopDelay = new System.Windows.Forms.Label();
        this.labelReferenceUnit = new System.Windows.Forms.Label();
        this.OutLogicBox = new System.Windows.Forms.ComboBox();
        this.OffDelayBox = new System.Windows.Forms.TextBox();
        this.OnCapBox = new System.Windows.Forms.TextBox();
        this.OffCapBox = new System.Windows.Forms.TextBox();
        this.OnDelayBox = new System.Windows.Forms.TextBox();
        this.labelUnitClosing = new System.Windows.Forms.Label();
        this.labelUnitOpening = new System.Windows.Forms.Label();
        this.labelUnitTopDelay = new System.Windows.Forms.Label();
        this.labelUnitTailDelay = new System.Windows.Forms.Label();
        this.labelTailDelay = new System.Windows.Forms.Label();
        this.panel7 = new System.Windows.Forms.Panel();
        this.tableLayoutPanelHeader = new System.Windows.Forms.TableLayoutPanel();
        this.labelSetup = new System.Windows.Forms.Label();
        this.ParamSelector = new System.Windows.Forms.ComboBox();
        this.tableLayoutPanelMain.SuspendLayout();
        this.panel1.SuspendLayout();
        this.panel5.SuspendLayout();
        this.tableLayoutPanelValues.SuspendLayout();
        this.panel7.SuspendLayout();
        this.tableLayoutPanelHeader.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        this.tableLayoutPanelMain.BackColor = System.Drawing.Color.Transparent;
        this.tableLayoutPanelMain.ColumnCount = 5;
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 109F));
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
        this.tableLayoutPanelMain.Controls.Add(this.panel1, 1, 5);
        this.tableLayoutPanelMain.Controls.Add(this.panel5, 1, 3);
        this.tableLayoutPanelMain.Controls.Add(this.panel7, 1, 1);
        this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelMain.ForeColor = System.Drawing.Color.Transparent;
        this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        this.tableLayoutPanelMain.RowCount = 7;
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 139F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanelMain.Size = new System.Drawing.Size(292, 238);
        this.tableLayoutPanelMain.TabIndex = 1;
        // 
        // panel1
        // 
        this.panel1.BackColor = System.Drawing.SystemColors.Control;
        this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.tableLayoutPanelMain.SetColumnSpan(this.panel1, 3);
        this.panel1.Controls.Add(this.writeData_Button);
        this.panel1.Controls.Add(this.button_readValueFromSensX);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel1.Location = new System.Drawing.Point(6, 190);
        this.panel1.Margin = new System.Windows.Forms.Padding(0);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(280, 38);
        this.panel1.TabIndex = 7;
        // 
        // writeData_Button
        // 
        this.writeData_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.writeData_Button.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.writeData_Button.ForeColor = System.Drawing.Color.Black;
        this.writeData_Button.Location = new System.Drawing.Point(163, 6);
        this.writeData_Button.Name = "Writetosensor";
        this.writeData_Button.Size = new System.Drawing.Size(81, 25);
        this.writeData_Button.TabIndex = 24;
        this.writeData_Button.Text = "Write";
        this.writeData_Button.UseVisualStyleBackColor = true;
        this.writeData_Button.Click += new System.EventHandler(this.writeData_Button_Click);
        // 
        // button_readValueFromSensX
        // 
        this.button_readValueFromSensX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_readValueFromSensX.ForeColor = System.Drawing.Color.Black;
        this.button_readValueFromSensX.Location = new System.Drawing.Point(4, 6);
        this.button_readValueFromSensX.Name = "button_readValueFromSensX";
        this.button_readValueFromSensX.Size = new System.Drawing.Size(81, 25);
        this.button_readValueFromSensX.TabIndex = 23;
        this.button_readValueFromSensX.Text = "Read";
        this.button_readValueFromSensX.UseVisualStyleBackColor = true;
        this.button_readValueFromSensX.Click += new System.EventHandler(this.readData);
        // 
        // panel5
        // 
        this.panel5.BackColor = System.Drawing.SystemColors.Control;
        this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.tableLayoutPanelMain.SetColumnSpan(this.panel5, 3);
        this.panel5.Controls.Add(this.tableLayoutPanelValues);
        this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel5.Location = new System.Drawing.Point(6, 45);
        this.panel5.Margin = new System.Windows.Forms.Padding(0);
        this.panel5.Name = "panel5";
        this.panel5.Size = new System.Drawing.Size(280, 139);
        this.panel5.TabIndex = 6;
        // 
        // tableLayoutPanelValues
        // 
        this.tableLayoutPanelValues.ColumnCount = 3;
        this.tableLayoutPanelValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
        this.tableLayoutPanelValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
        this.tableLayoutPanelValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelValues.Controls.Add(this.labelClosing, 0, 0);
        this.tableLayoutPanelValues.Controls.Add(this.labelOpening, 0, 1);
        this.tableLayoutPanelValues.Controls.Add(this.labelTopDelay, 0, 2);
        this.tableLayoutPanelValues.Controls.Add(this.labelReferenceUnit, 0, 4);
        this.tableLayoutPanelValues.Controls.Add(this.OutLogicBox, 1, 4);
        this.tableLayoutPanelValues.Controls.Add(this.OffDelayBox, 1, 3);
        this.tableLayoutPanelValues.Controls.Add(this.OnCapBox, 1, 0);
        this.tableLayoutPanelValues.Controls.Add(this.OffCapBox, 1, 1);
        this.tableLayoutPanelValues.Controls.Add(this.OnDelayBox, 1, 2);
        this.tableLayoutPanelValues.Controls.Add(this.labelUnitClosing, 2, 0);
        this.tableLayoutPanelValues.Controls.Add(this.labelUnitOpening, 2, 1);
        this.tableLayoutPanelValues.Controls.Add(this.labelUnitTopDelay, 2, 2);
        this.tableLayoutPanelValues.Controls.Add(this.labelUnitTailDelay, 2, 3);
        this.tableLayoutPanelValues.Controls.Add(this.labelTailDelay, 0, 3);
        this.tableLayoutPanelValues.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelValues.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelValues.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelValues.Name = "tableLayoutPanelValues";
        this.tableLayoutPanelValues.RowCount = 6;
        this.tableLayoutPanelValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tableLayoutPanelValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tableLayoutPanelValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tableLayoutPanelValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tableLayoutPanelValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tableLayoutPanelValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        this.tableLayoutPanelValues.Size = new System.Drawing.Size(278, 137);
        this.tableLayoutPanelValues.TabIndex = 1;
        // 
        // labelClosing
        // 
        this.labelClosing.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelClosing.AutoSize = true;
        this.labelClosing.ForeColor = System.Drawing.Color.Black;
        this.labelClosing.Location = new System.Drawing.Point(3, 6);
        this.labelClosing.Name = "labelClosing";
        this.labelClosing.Size = new System.Drawing.Size(94, 13);
        this.labelClosing.TabIndex = 8;
        this.labelClosing.Text = "Closing";
        // 
        // labelOpening
        // 
        this.labelOpening.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelOpening.AutoSize = true;
        this.labelOpening.ForeColor = System.Drawing.Color.Black;
        this.labelOpening.Location = new System.Drawing.Point(3, 31);
        this.labelOpening.Name = "labelOpening";
        this.labelOpening.Size = new System.Drawing.Size(99, 13);
        this.labelOpening.TabIndex = 9;
        this.labelOpening.Text = "Opening";
        // 
        // labelTopDelay
        // 
        this.labelTopDelay.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelTopDelay.AutoSize = true;
        this.labelTopDelay.ForeColor = System.Drawing.Color.Black;
        this.labelTopDelay.Location = new System.Drawing.Point(3, 56);
        this.labelTopDelay.Name = "labelTopDelay";
        this.labelTopDelay.Size = new System.Drawing.Size(112, 13);
        this.labelTopDelay.TabIndex = 10;
        this.labelTopDelay.Text = "Top delay";
        // 
        // labelReferenceUnit
        // 
        this.labelReferenceUnit.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelReferenceUnit.AutoSize = true;
        this.labelReferenceUnit.ForeColor = System.Drawing.Color.Black;
        this.labelReferenceUnit.Location = new System.Drawing.Point(3, 106);
        this.labelReferenceUnit.Name = "labelReferenceUnit";
        this.labelReferenceUnit.Size = new System.Drawing.Size(79, 13);
        this.labelReferenceUnit.TabIndex = 12;
        this.labelReferenceUnit.Text = "Output";
        // 
        // OutLogicBox
        // 
        this.OutLogicBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.OutLogicBox.FormattingEnabled = true;
        this.OutLogicBox.Items.AddRange(new object[] {
            "Closing",
            "Opening"});
        this.OutLogicBox.Location = new System.Drawing.Point(130, 103);
        this.OutLogicBox.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
        this.OutLogicBox.Name = "referenceUnit";
        this.OutLogicBox.Size = new System.Drawing.Size(114, 21);
        this.OutLogicBox.TabIndex = 22;
        // 
        // OffDelayBox
        // 
        this.OffDelayBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.OffDelayBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.OffDelayBox.Location = new System.Drawing.Point(130, 78);
        this.OffDelayBox.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
        this.OffDelayBox.MaxLength = 6;
        this.OffDelayBox.Name = "tailDelay_TextBox";
        this.OffDelayBox.Size = new System.Drawing.Size(114, 20);
        this.OffDelayBox.TabIndex = 21;
        this.OffDelayBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
        this.OffDelayBox.Leave += new System.EventHandler(this.textBox_Leave);
        // 
        // OnCapBox
        // 
        this.OnCapBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.OnCapBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.OnCapBox.Location = new System.Drawing.Point(130, 3);
        this.OnCapBox.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
        this.OnCapBox.MaxLength = 6;
        this.OnCapBox.Name = "setpointClose_TextBox";
        this.OnCapBox.Size = new System.Drawing.Size(114, 20);
        this.OnCapBox.TabIndex = 18;
        this.OnCapBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
        this.OnCapBox.Leave += new System.EventHandler(this.textBox_Leave);
        // 
        // OffCapBox
        // 
        this.OffCapBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.OffCapBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.OffCapBox.Location = new System.Drawing.Point(130, 28);
        this.OffCapBox.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
        this.OffCapBox.MaxLength = 6;
        this.OffCapBox.Name = "setpointOpen_TextBox";
        this.OffCapBox.Size = new System.Drawing.Size(114, 20);
        this.OffCapBox.TabIndex = 19;
        this.OffCapBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
        this.OffCapBox.Leave += new System.EventHandler(this.textBox_Leave);
        // 
        // OnDelayBox
        // 
        this.OnDelayBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.OnDelayBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.OnDelayBox.Location = new System.Drawing.Point(130, 53);
        this.OnDelayBox.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
        this.OnDelayBox.MaxLength = 6;
        this.OnDelayBox.Name = "topDelay_TextBox";
        this.OnDelayBox.Size = new System.Drawing.Size(114, 20);
        this.OnDelayBox.TabIndex = 20;
        this.OnDelayBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
        this.OnDelayBox.Leave += new System.EventHandler(this.textBox_Leave);
        // 
        // labelUnitClosing
        // 
        this.labelUnitClosing.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelUnitClosing.AutoSize = true;
        this.labelUnitClosing.ForeColor = System.Drawing.Color.Black;
        this.labelUnitClosing.Location = new System.Drawing.Point(253, 6);
        this.labelUnitClosing.Name = "labelUnitClosing";
        this.labelUnitClosing.Size = new System.Drawing.Size(15, 13);
        this.labelUnitClosing.TabIndex = 21;
        this.labelUnitClosing.Text = "%";
        // 
        // labelUnitOpening
        // 
        this.labelUnitOpening.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelUnitOpening.AutoSize = true;
        this.labelUnitOpening.ForeColor = System.Drawing.Color.Black;
        this.labelUnitOpening.Location = new System.Drawing.Point(253, 31);
        this.labelUnitOpening.Name = "labelUnitOpening";
        this.labelUnitOpening.Size = new System.Drawing.Size(15, 13);
        this.labelUnitOpening.TabIndex = 22;
        this.labelUnitOpening.Text = "%";
        // 
        // labelUnitTopDelay
        // 
        this.labelUnitTopDelay.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelUnitTopDelay.AutoSize = true;
        this.labelUnitTopDelay.ForeColor = System.Drawing.Color.Black;
        this.labelUnitTopDelay.Location = new System.Drawing.Point(253, 56);
        this.labelUnitTopDelay.Name = "labelUnitTopDelay";
        this.labelUnitTopDelay.Size = new System.Drawing.Size(24, 13);
        this.labelUnitTopDelay.TabIndex = 23;
        this.labelUnitTopDelay.Text = "sec";
        // 
        // labelUnitTailDelay
        // 
        this.labelUnitTailDelay.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelUnitTailDelay.AutoSize = true;
        this.labelUnitTailDelay.ForeColor = System.Drawing.Color.Black;
        this.labelUnitTailDelay.Location = new System.Drawing.Point(253, 81);
        this.labelUnitTailDelay.Name = "labelUnitTailDelay";
        this.labelUnitTailDelay.Size = new System.Drawing.Size(24, 13);
        this.labelUnitTailDelay.TabIndex = 24;
        this.labelUnitTailDelay.Text = "sec";
        // 
        // labelTailDelay
        // 
        this.labelTailDelay.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelTailDelay.AutoSize = true;
        this.labelTailDelay.ForeColor = System.Drawing.Color.Black;
        this.labelTailDelay.Location = new System.Drawing.Point(3, 81);
        this.labelTailDelay.Name = "labelTailDelay";
        this.labelTailDelay.Size = new System.Drawing.Size(115, 13);
        this.labelTailDelay.TabIndex = 25;
        this.labelTailDelay.Text = "Tail delay";
        // 
        // panel7
        // 
        this.panel7.BackColor = System.Drawing.SystemColors.Control;
        this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.tableLayoutPanelMain.SetColumnSpan(this.panel7, 3);
        this.panel7.Controls.Add(this.tableLayoutPanelHeader);
        this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel7.Location = new System.Drawing.Point(6, 6);
        this.panel7.Margin = new System.Windows.Forms.Padding(0);
        this.panel7.Name = "panel7";
        this.panel7.Size = new System.Drawing.Size(280, 33);
        this.panel7.TabIndex = 8;
        // 
        // tableLayoutPanelHeader
        // 
        this.tableLayoutPanelHeader.ColumnCount = 3;
        this.tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
        this.tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
        this.tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanelHeader.Controls.Add(this.labelSetup, 0, 0);
        this.tableLayoutPanelHeader.Controls.Add(this.ParamSelector, 1, 0);
        this.tableLayoutPanelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelHeader.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelHeader.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelHeader.Name = "tableLayoutPanelHeader";
        this.tableLayoutPanelHeader.RowCount = 1;
        this.tableLayoutPanelHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
        this.tableLayoutPanelHeader.Size = new System.Drawing.Size(278, 31);
        this.tableLayoutPanelHeader.TabIndex = 2;
        // 
        // labelSetup
        // 
        this.labelSetup.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.labelSetup.AutoSize = true;
        this.labelSetup.ForeColor = System.Drawing.Color.Black;
        this.labelSetup.Location = new System.Drawing.Point(5, 9);
        this.labelSetup.Margin = new System.Windows.Forms.Padding(5);
        this.labelSetup.Name = "labelSetup";
        this.labelSetup.Size = new System.Drawing.Size(77, 13);
        this.labelSetup.TabIndex = 8;
        this.labelSetup.Text = "Setup";
        // 
        // ParamSelector
        // 
        this.ParamSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ParamSelector.FormattingEnabled = true;
        this.ParamSelector.Items.AddRange(new object[] {
            "Relay A",
            "Relay B",
            "Sensor"});
        this.ParamSelector.Location = new System.Drawing.Point(130, 5);
        this.ParamSelector.Margin = new System.Windows.Forms.Padding(5);
        this.ParamSelector.Name = "CasSsDropDownLists";
        this.ParamSelector.Size = new System.Drawing.Size(115, 21);
        this.ParamSelector.TabIndex = 14;
        this.ParamSelector.SelectionChangeCommitted += new System.EventHandler(this.ParamSelector_SelectionChangeCommitted);
        this.ParamSelector.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ParamSelector_MouseClick);
        // 
        // ConverterSettingsPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanelMain);
        this.Name = "ConverterSettingsPanel";
        this.Size = new System.Drawing.Size(292, 238);
        this.Load += new System.EventHandler(this.ConverterSettingsPanel_Load);
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.panel5.ResumeLayout(false);
        this.tableLayoutPanelValues.ResumeLayout(false);
        this.tableLayoutPanelValues.PerformLayout();
        this.panel7.ResumeLayout(false);
        this.tableLayoutPanelHeader.ResumeLayout(false);
        this.tableLayoutPanelHeader.PerformLayout();
        this.ResumeLayout(false);
    }
    #endregion Component Designer generated code
}
