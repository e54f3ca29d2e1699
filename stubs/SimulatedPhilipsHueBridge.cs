// Stand-in for the host's Hue bridge detection, manager and storage: one simulated bridge at
// 127.0.0.1, kept in memory.
using Common.Internal;
using Common.PhilipsHue;
using Contract.PhilipsHue;

namespace Stubs
{
    public class SimulatedPhilipsHueBridge : IPhilipsHueDeviceDetection, IPhilipsHueManager, IPhilipsHueStorage
    {
        public const string Address = "127.0.0.1";

        private readonly ITextLogger _logger;
        private bool _detecting;
        private bool _found;
        private bool _paired;
        private EntertainmentGroup _group;

        public SimulatedPhilipsHueBridge(ITextLogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// The last status that would have gone to the clients.
        /// </summary>
        public PhilipsHueStatus? Status { get; private set; }

        public bool IsBridgeLightingEnabled { get; set; }

        public bool Start()
        {
            if (_detecting)
                return false;
            return _detecting = true;
        }

        public bool Stop()
        {
            if (!_detecting)
                return false;
            _detecting = false;
            return true;
        }

        public bool DiscoverBridges()
        {
            return _detecting && FindBridge(Address);
        }

        public bool FindBridge(string ip)
        {
            if (ip != Address)
                return false;
            return _found = true;
        }

        public bool GetBridge(ref Bridge bridge)
        {
            if (!_found)
                return false;
            bridge = new Bridge { IpAddress = Address };
            return true;
        }

        public bool PairBridge()
        {
            if (!_found)
                return false;
            return _paired = true;
        }

        public bool UnPairBridge()
        {
            if (!_paired)
                return false;
            _paired = false;
            return true;
        }

        public bool Abort()
        {
            if (!_found || _paired)
                return false;
            _found = false;
            return true;
        }

        public bool GetBridgeStatus()
        {
            return _paired;
        }

        public bool SelectGroup(EntertainmentGroup group)
        {
            if (!_paired || group == null)
                return false;
            _group = group;
            return true;
        }

        public void StatusChangedSR(PhilipsHueStatus status)
        {
            Status = status;
            _logger.Info("Bridge status to the clients: " + status);
        }

        public void ConnectBridge()
        {
            _logger.Info(_paired ? "Connecting the bridge at " + Address + "." : "No paired bridge to connect.");
        }

        public void RemovePhilipsHueModule()
        {
            _logger.Info("Removing the bridge module; the bridge is " + (_paired ? "still paired." : "not paired."));
        }

        public bool DeleteAll()
        {
            bool stored = _found || _paired || _group != null;
            _found = false;
            _paired = false;
            _group = null;
            return stored;
        }
    }
}
