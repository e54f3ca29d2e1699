using Contract.Common;

namespace Contract.LightingEffectsLib
{
    /// <summary>
    /// Whether a device's lighting effects are enabled (1) or not (0).
    /// </summary>
    public class EnableChromaEffects : IFeature
    {
        public Device Device { get; set; }

        public uint Enabled { get; set; }
    }
}
