using Contract.Common;

namespace Common.LightingLib
{
    /// <summary>
    /// Applies lighting settings to a device's lights.
    /// </summary>
    public interface IGeneralChromaLighting
    {
        void EnableChromaEffects(bool flag, Device device);
    }
}
