/*
 * Drives the enablechromaeffects routes over in-memory HTTP and checks their answers. It covers
 * the list of every device's setting, one device's setting looked up by handle, storing the flag
 * for one device, and the 500 returned for a handle that no device has.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Contract.LightingEffectsLib;
using Xunit;

namespace Tests
{
    public class EnableChromaEffectsControllerTests : HostedTest
    {
        private Task<EnableChromaEffects> Get(long handle)
        {
            return Answer<EnableChromaEffects>(HttpMethod.Get, "enablechromaeffects/getbydevicehandle?handle=" + handle);
        }

        [Fact]
        public async Task GetAllAnswersEveryDevicesSetting()
        {
            List<EnableChromaEffects> all = await Answer<List<EnableChromaEffects>>(HttpMethod.Get, "enablechromaeffects/getall");

            // The order of the list is not asserted, so the handles are sorted before being
            // compared with 1 and 2.
            Assert.Equal(new long[] { 1, 2 }, all.Select(effects => effects.Device.Handle).OrderBy(handle => handle));
        }

        [Fact]
        public async Task GetByDeviceAnswersThatDevicesSetting()
        {
            EnableChromaEffects effects = await Get(2);

            Assert.Equal(2, effects.Device.Handle);
            // Device 2 starts with effects off, read back as 0.
            Assert.Equal(0u, effects.Enabled);
        }

        [Fact]
        public async Task EnableEffectsStoresTheFlag()
        {
            Assert.True(await Answer<bool>(HttpMethod.Put, "enablechromaeffects/enableeffects?handle=2&flag=true"));
            Assert.Equal(1u, (await Get(2)).Enabled);
            // Device 1 still reading 0 shows that the flag is written only to the device whose
            // handle was sent.
            Assert.Equal(0u, (await Get(1)).Enabled);
        }

        [Fact]
        public async Task EnableEffectsForAnUnknownHandleIsA500()
        {
            using (HttpResponseMessage response = await Send(HttpMethod.Put, "enablechromaeffects/enableeffects?handle=9&flag=true"))
                Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        }
    }
}
