// Stand-in for the host's list of connected devices, which no action calls: empty, so that the
// container can build EnableChromaEffectsController.
using Common.Internal;

namespace Stubs
{
    public class ThreadSafeList<T> : IThreadSafeList<T>
    {
    }
}
