/*
 * A sensor data record with one extra byte of flags.
 */
using Teltelio;

public sealed class ExtendedSensorData : SensorData
{
    public byte Flags;
}
