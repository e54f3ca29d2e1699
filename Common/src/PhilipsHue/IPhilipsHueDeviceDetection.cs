/*
 * Declares the steps of finding, pairing and querying a Hue bridge. Each step answers whether it
 * succeeded, and GetBridge fills the caller's Bridge through its ref argument.
 */
using Contract.PhilipsHue;

namespace Common.PhilipsHue
{
    /// <summary>
    /// Detects, pairs and queries a Hue bridge.
    /// </summary>
    public interface IPhilipsHueDeviceDetection
    {
        bool Start();

        bool Stop();

        bool DiscoverBridges();

        bool PairBridge();

        bool UnPairBridge();

        bool Abort();

        bool GetBridgeStatus();

        bool FindBridge(string ip);

        bool SelectGroup(EntertainmentGroup group);

        bool GetBridge(ref Bridge bridge);

        void StatusChangedSR(PhilipsHueStatus status);
    }
}
