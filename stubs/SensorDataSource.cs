// Stand-in for the device's live readings: replays a readings file, one SensorSample a line, each
// after its own interval, starting over at the end of the file. Line format (README):
// interval ms;sample number;temperature;first limit;second limit;auxiliary value;auxiliary first limit;auxiliary second limit;state (0 or 1)
public sealed class SensorDataSource : DeviceEvents
{
    public event DeviceEventHandler DataReceived;
    private FileReplay replay;

    public SensorDataSource(string path)
    {
        replay = new FileReplay(path, Parse, delegate (Teltelio.SensorData data) { if (DataReceived != null) DataReceived(data); });
    }

    public void Start()
    {
        replay.Start();
    }

    private static Teltelio.SensorData Parse(string[] fields)
    {
        double[] values = FileReplay.Numbers(string.Join(",", fields, 2, 7));
        SensorSample sample = new SensorSample();
        sample.Temperature = (float)values[0];
        sample.FirstLimit = (float)values[1];
        sample.SecondLimit = (float)values[2];
        sample.Auxiliary.Value = values[3];
        sample.Auxiliary.FirstLimit = values[4];
        sample.Auxiliary.SecondLimit = values[5];
        sample.Auxiliary.State = values[6] != 0;
        return sample;
    }
}
