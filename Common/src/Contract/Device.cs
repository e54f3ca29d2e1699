namespace Contract.Common
{
    /// <summary>
    /// A device that the service drives; devices with the same handle are the same device, also
    /// when one arrives in a request body.
    /// </summary>
    public class Device
    {
        public long Handle { get; set; }

        public override bool Equals(object obj)
        {
            return obj is Device device && device.Handle == Handle;
        }

        public override int GetHashCode()
        {
            return Handle.GetHashCode();
        }
    }
}
