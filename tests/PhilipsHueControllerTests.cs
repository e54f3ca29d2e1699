/*
 * Walks the philipshue routes through a bridge's lifecycle: starting and stopping detection,
 * finding a bridge at an IP, pairing, querying status, unpairing, aborting, selecting a group,
 * setting the bridge-lighting flag and deleting the stored bridge. Most actions answer a bool, and
 * the order of calls matters, because pairing and a true status need putfindbridge to have found
 * SimulatedPhilipsHueBridge.Address first. Registered services are cast to their concrete types so
 * tests can switch lighting off and read the status the bridge was sent.
 */
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Common.ChromaSDKLib;
using Common.PhilipsHue;
using Contract.PhilipsHue;
using Stubs;
using Xunit;

namespace Tests
{
    public class PhilipsHueControllerTests : HostedTest
    {
        /// <summary>
        /// Fetches the bridge from the container to inspect the status it was sent; the cast throws
        /// if IPhilipsHueDeviceDetection is registered as another type.
        /// </summary>
        private SimulatedPhilipsHueBridge Bridge => (SimulatedPhilipsHueBridge)Container.GetInstance<IPhilipsHueDeviceDetection>();

        private Task<bool> Put(string action)
        {
            return Answer<bool>(HttpMethod.Put, "philipshue/" + action);
        }

        private Task<Bridge> GetBridge()
        {
            return Answer<Bridge>(HttpMethod.Get, "philipshue/getbridge");
        }

        [Fact]
        public async Task StartAndStopSwitchDetection()
        {
            Assert.True(await Put("putstart"));
            // A second start while detection is already running answers false, and stop then
            // answers true.
            Assert.False(await Put("putstart"));
            Assert.True(await Put("putstop"));
        }

        [Fact]
        public async Task DiscoverFindsTheBridgeWhenNoneWasFoundEvenWithLightingDisabled()
        {
            ((SimulatedLighting)Container.GetInstance<IChromaLightingManager>()).LightingEnabled = false;
            await Put("putstart");

            Assert.True(await Put("putdiscover"));
            Assert.Equal(SimulatedPhilipsHueBridge.Address, (await GetBridge()).IpAddress);
            // With no bridge found beforehand, discovery finds one and sends it no status, unlike
            // the theory at the end, where a bridge was already found.
            Assert.Null(Bridge.Status);
        }

        [Fact]
        public async Task FindBridgeFindsOnlyItsAddress()
        {
            // Any IP other than SimulatedPhilipsHueBridge.Address is not found.
            Assert.False(await Put("putfindbridge?ip=127.0.0.2"));
            Assert.True(await Put("putfindbridge?ip=" + SimulatedPhilipsHueBridge.Address));
        }

        [Fact]
        public async Task PairPairsTheFoundBridge()
        {
            // Pairing before any bridge has been found answers false.
            Assert.False(await Put("putpair"));
            await Put("putfindbridge?ip=" + SimulatedPhilipsHueBridge.Address);
            Assert.True(await Put("putpair"));
        }

        [Fact]
        public async Task QueryStatusAnswersWhetherABridgeIsPaired()
        {
            await Put("putfindbridge?ip=" + SimulatedPhilipsHueBridge.Address);
            Assert.False(await Put("putquerystatus"));
            await Put("putpair");
            Assert.True(await Put("putquerystatus"));
        }

        [Fact]
        public async Task UnPairUnpairsThePairedBridge()
        {
            await Put("putfindbridge?ip=" + SimulatedPhilipsHueBridge.Address);
            await Put("putpair");

            Assert.True(await Put("putunpair"));
            Assert.False(await Put("putquerystatus"));
        }

        [Fact]
        public async Task AbortDropsTheFoundBridge()
        {
            await Put("putfindbridge?ip=" + SimulatedPhilipsHueBridge.Address);

            Assert.True(await Put("putabort"));
            // After the first abort no found bridge is left, so a second abort answers false.
            Assert.False(await Put("putabort"));
        }

        [Fact]
        public async Task GetBridgeAnswersTheFoundBridge()
        {
            await Put("putfindbridge?ip=" + SimulatedPhilipsHueBridge.Address);

            Bridge bridge = await GetBridge();
            Assert.Equal(SimulatedPhilipsHueBridge.Address, bridge.IpAddress);
            Assert.False(bridge.IsBridgeLightingEnabled);
        }

        [Fact]
        public async Task GetBridgeWithNoBridgeFoundIsABare500()
        {
            // Send is used directly so that the empty body can be checked as bytes instead of
            // being read as a value.
            using (HttpResponseMessage response = await Send(HttpMethod.Get, "philipshue/getbridge"))
            {
                Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
                Assert.Empty(await response.Content.ReadAsByteArrayAsync());
            }
        }

        [Fact]
        public async Task SelectGroupTakesTheGroupFromTheBody()
        {
            await Put("putfindbridge?ip=" + SimulatedPhilipsHueBridge.Address);
            await Put("putpair");

            // With "{}" as the body the group binds and selection succeeds; the same action with
            // no body answers false.
            Assert.True(await Answer<bool>(HttpMethod.Put, "philipshue/putselectgroup", "{}"));
            Assert.False(await Put("putselectgroup"));
        }

        [Fact]
        public async Task BridgeLightingFlagShowsOnTheBridge()
        {
            await Put("putfindbridge?ip=" + SimulatedPhilipsHueBridge.Address);

            Assert.True(await Put("putisbridgelightingenabled?bridgelighting=true"));
            Assert.True((await GetBridge()).IsBridgeLightingEnabled);
        }

        [Fact]
        public async Task DeleteAllForgetsTheStoredBridge()
        {
            await Put("putfindbridge?ip=" + SimulatedPhilipsHueBridge.Address);

            Assert.True(await Answer<bool>(HttpMethod.Delete, "philipshue/deleteall"));
            // The first delete removes the found bridge and answers true; with nothing stored, the
            // second answers false.
            Assert.False(await Answer<bool>(HttpMethod.Delete, "philipshue/deleteall"));
        }

        /// <summary>
        /// Whether the found bridge is discovered or paired while lighting is off, the action
        /// answers true, but the bridge is sent SYNAPSE_DISABLED instead of being paired, so
        /// querystatus stays false.
        /// </summary>
        [Theory]
        [InlineData("putdiscover")]
        [InlineData("putpair")]
        public async Task FoundBridgeWithLightingDisabledSendsTheDisabledStatusInstead(string action)
        {
            ((SimulatedLighting)Container.GetInstance<IChromaLightingManager>()).LightingEnabled = false;
            await Put("putfindbridge?ip=" + SimulatedPhilipsHueBridge.Address);

            // Detection is off, so a discovery would answer false.
            Assert.True(await Put(action));
            Assert.Equal(PhilipsHueStatus.SYNAPSE_DISABLED, Bridge.Status);
            Assert.False(await Put("putquerystatus"));
        }
    }
}
