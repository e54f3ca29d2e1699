namespace Common.PhilipsHue
{
    /// <summary>
    /// Connects the paired bridge to the service's lighting.
    /// </summary>
    public interface IPhilipsHueManager
    {
        bool IsBridgeLightingEnabled { get; set; }

        void ConnectBridge();

        void RemovePhilipsHueModule();
    }
}
