// Part of the device stand-ins (SensorDataSource, LogFilesModel): replays a file one line at a
// time, each line's packet raised after the interval that the packet carries, on a WinForms timer.
// At the end of the file it starts over at the first line, so packets keep coming, as from a device.
// Every line starts with "interval in ms;sample number;", its other fields are the packet's own.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Teltelio;

internal sealed class FileReplay
{
    private string[] lines;
    private int next;
    private SensorData pending;
    private Func<string[], SensorData> parse;
    private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

    /// <param name="parse">Makes a packet from a line's fields, split at ';'.</param>
    public FileReplay(string path, Func<string[], SensorData> parse, Action<SensorData> raise)
    {
        this.lines = File.ReadAllLines(path).Where(line => line.Trim().Length > 0).ToArray();
        this.parse = parse;
        timer.Tick += delegate { timer.Stop(); raise(pending); ScheduleNext(); };
    }

    public void Start()
    {
        ScheduleNext();
    }

    private void ScheduleNext()
    {
        if (lines.Length == 0)
        {
            return;
        }
        string[] fields = lines[next].Split(';');
        next = (next + 1) % lines.Length;
        pending = parse(fields);
        pending.hexDataPacket = new HexDataPacket();
        pending.hexDataPacket.IntervalMs = int.Parse(fields[0], CultureInfo.InvariantCulture);
        pending.hexDataPacket.Index = int.Parse(fields[1], CultureInfo.InvariantCulture);
        timer.Interval = Math.Max(1, pending.hexDataPacket.IntervalMs);
        timer.Start();
    }

    /// <summary>The comma-separated numbers of one field.</summary>
    public static double[] Numbers(string field)
    {
        return field.Split(',').Select(number => double.Parse(number, CultureInfo.InvariantCulture)).ToArray();
    }
}
