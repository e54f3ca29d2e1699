namespace Common.ChromaSDKLib
{
    /// <summary>
    /// Tells whether the service's lighting is enabled.
    /// </summary>
    public interface IChromaLightingManager
    {
        bool IsSynapseLightingEnabled();
    }
}
