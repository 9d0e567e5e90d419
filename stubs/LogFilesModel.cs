// Stand-in for the device's packet log: replays a packets file, one packet a line, each after its
// interval, starting over at the end of the file. Line formats (README), four comma-separated
// values a group:
// interval ms;sample number;hex;sensor values 1;sensor values 2;sensor values 3;step states;check flags (0 or 1)
// interval ms;sample number;types;sensor types
public sealed class LogFilesModel : DeviceEvents
{
    public event DeviceEventHandler PacketProcessed;
    private FileReplay replay;

    public LogFilesModel(string path)
    {
        replay = new FileReplay(path, Parse, delegate (Teltelio.SensorData data) { if (PacketProcessed != null) PacketProcessed(data); });
    }

    public void Start()
    {
        replay.Start();
    }

    private static Teltelio.SensorData Parse(string[] fields)
    {
        if (fields[2] == "types")
        {
            ExportPacketData types = new ExportPacketData();
            types.sensorTypes = System.Array.ConvertAll(FileReplay.Numbers(fields[3]), value => (byte)value);
            return types;
        }
        ExportHexPacketData packet = new ExportHexPacketData();
        packet.xlSensors.SensorData1 = FileReplay.Numbers(fields[3]);
        packet.xlSensors.SensorData2 = FileReplay.Numbers(fields[4]);
        packet.xlSensors.SensorData3 = FileReplay.Numbers(fields[5]);
        packet.chartVal = System.Array.ConvertAll(FileReplay.Numbers(fields[6]), value => (byte)value);
        packet.buttonsValue.Check = System.Array.ConvertAll(FileReplay.Numbers(fields[7]), value => value != 0);
        return packet;
    }
}
