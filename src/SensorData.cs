namespace Teltelio
{
    /// <summary>Base of every packet that comes from the device.</summary>
    public class SensorData
    {
        public HexDataPacket hexDataPacket;
    }

    /// <summary>The packet header: its interval in milliseconds and its sample number.</summary>
    public class HexDataPacket
    {
        public int interval;
        public int samples;

        public int IntervalMs { get { return interval; } set { interval = value; } }
        public int Index { get { return samples; } set { samples = value; } }
    }

    /// <summary>
    /// The converter's settings for its three entries (relay A, relay B, sensor): the raw out-logic
    /// values and the converted values that the settings panel edits.
    /// </summary>
    public class SensCASSGSParams : SensorData
    {
        public byte license;
        public ushort paramNr;
        public uint[] outLogic = new uint[3];
        public ConvertedParams conv = new ConvertedParams();

        /// <summary>Fills the raw out-logic values from the converted ones: true becomes 1, false 0.</summary>
        public void ConvertedToRawData()
        {
            for (int i = 0; i < outLogic.Length; i++)
            {
                outLogic[i] = conv.outLogic[i] ? 1u : 0u;
            }
        }
    }

    public class ConvertedParams
    {
        public double[] onCapValue = new double[3];
        public double[] offCapValue = new double[3];
        public double[] onDelay = new double[3];
        public double[] offDelay = new double[3];
        public bool[] outLogic = new bool[3];
    }
}

/// <summary>One temperature reading with its two limits, and the auxiliary value with its own.</summary>
public class SensorSample : Teltelio.SensorData
{
    public float Temperature;
    public float FirstLimit;
    public float SecondLimit;
    public AuxiliaryReading Auxiliary = new AuxiliaryReading();
}

public class AuxiliaryReading
{
    public double Value;
    public double FirstLimit;
    public double SecondLimit;
    public bool State;
}

/// <summary>Three values of each of the four sensors, their step states and their check flags.</summary>
public class ExportHexPacketData : Teltelio.SensorData
{
    public SensorValues xlSensors = new SensorValues();
    public byte[] chartVal = new byte[4];
    public ButtonStates buttonsValue = new ButtonStates();
}

public class SensorValues
{
    public double[] SensorData1 = new double[4];
    public double[] SensorData2 = new double[4];
    public double[] SensorData3 = new double[4];
}

public class ButtonStates
{
    public bool[] Check = new bool[4];
}

/// <summary>The type of each of the four sensors.</summary>
public class ExportPacketData : Teltelio.SensorData
{
    public byte[] sensorTypes = new byte[4];
}

/// <summary>A status code from the device; 160 and 161 confirm a write.</summary>
public class StatusMessage : Teltelio.SensorData
{
    public int Code;
}
