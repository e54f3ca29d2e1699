// Stand-in for the host's lighting services: whether lighting is enabled, and the lights that
// effects are switched on, which it logs.
using Common.ChromaSDKLib;
using Common.Internal;
using Common.LightingLib;
using Contract.Common;

namespace Stubs
{
    public class SimulatedLighting : IChromaLightingManager, IGeneralChromaLighting
    {
        private readonly ITextLogger _logger;

        public SimulatedLighting(ITextLogger logger)
        {
            _logger = logger;
        }

        public bool LightingEnabled { get; set; } = true;

        public bool IsSynapseLightingEnabled()
        {
            return LightingEnabled;
        }

        public void EnableChromaEffects(bool flag, Device device)
        {
            _logger.Info(string.Format("Effects enabled {0} on the lights of device {1}.", flag, device.Handle));
        }
    }
}
