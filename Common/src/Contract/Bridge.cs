namespace Contract.PhilipsHue
{
    /// <summary>
    /// A Hue bridge and the address that it was found at.
    /// </summary>
    public class Bridge
    {
        public string IpAddress { get; set; }

        public bool IsBridgeLightingEnabled { get; set; }
    }
}
