namespace Common.DeviceDetection
{
    /// <summary>
    /// A device that the service has detected as connected.
    /// </summary>
    public class ConnectedDevice
    {
    }
}
