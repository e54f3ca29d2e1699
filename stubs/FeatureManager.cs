// Stand-in for the host's feature manager, which no action calls: empty, so that the container can
// build EnableChromaEffectsController.
using Common.Configurator;

namespace Stubs
{
    public class FeatureManager : IFeatureManager
    {
    }
}
