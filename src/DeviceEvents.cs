/// <summary>
/// Base of the device's data sources: the sensor readings, the packet log and the settings link.
/// Each raises its packets through events of this handler type.
/// </summary>
public class DeviceEvents
{
    public delegate void DeviceEventHandler(Teltelio.SensorData data);
}
