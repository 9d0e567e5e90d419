// Stand-in for the device's settings link: the converter's settings memory. A download reports a
// copy of what is stored, a write stores the values and confirms with status code 160. It reports
// licence 1, the basic product; only a test's own call sets another.
using Teltelio;

public sealed class SensorDevice : DeviceEvents
{
    public event DeviceEventHandler dataCollectorDownloadEvent;
    private SensCASSGSParams memory = new SensCASSGSParams();

    public SensorDevice()
    {
        memory.license = 1;
    }

    /// <summary>For tests only.</summary>
    public void SetLicense(byte license)
    {
        memory.license = license;
    }

    /// <summary>Reports a copy of the stored settings, with the entry last written as paramNr.</summary>
    public void beginCalibrationDownload()
    {
        SensCASSGSParams copy = new SensCASSGSParams();
        copy.license = memory.license;
        copy.paramNr = memory.paramNr;
        copy.outLogic = (uint[])memory.outLogic.Clone();
        copy.conv.onCapValue = (double[])memory.conv.onCapValue.Clone();
        copy.conv.offCapValue = (double[])memory.conv.offCapValue.Clone();
        copy.conv.onDelay = (double[])memory.conv.onDelay.Clone();
        copy.conv.offDelay = (double[])memory.conv.offDelay.Clone();
        copy.conv.outLogic = (bool[])memory.conv.outLogic.Clone();
        Raise(copy);
    }

    /// <summary>Stores one entry; the delays arrive in tenths of a second.</summary>
    public void calibrationWrite(uint onCap, uint offCap, uint onDelay, uint offDelay, uint logic, uint channel)
    {
        memory.conv.onCapValue[channel] = onCap;
        memory.conv.offCapValue[channel] = offCap;
        memory.conv.onDelay[channel] = onDelay / 10.0;
        memory.conv.offDelay[channel] = offDelay / 10.0;
        memory.conv.outLogic[channel] = logic != 0;
        memory.ConvertedToRawData();
        memory.paramNr = (ushort)channel;
        StatusMessage confirmation = new StatusMessage();
        confirmation.Code = 160;
        Raise(confirmation);
    }

    private void Raise(SensorData data)
    {
        if (dataCollectorDownloadEvent != null)
        {
            dataCollectorDownloadEvent(data);
        }
    }
}
