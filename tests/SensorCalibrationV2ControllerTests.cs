/*
 * Checks the sensorcalibrationv2 routes: reading one device's calibration, replacing it whole from
 * a JSON body, and setting the adjustment mode, standard values or pro values for one handle. The
 * setters answer the value they stored, and each test reads it back through getbydevicehandle. An
 * unknown handle gives a 500 whose JSON string body names the problem, and its wording depends on
 * the route.
 */
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Contract.SensorCalibrationLib;
using Xunit;

namespace Tests
{
    public class SensorCalibrationV2ControllerTests : HostedTest
    {
        private Task<SensorCalibrationV2> Get(long handle)
        {
            return Answer<SensorCalibrationV2>(HttpMethod.Get, "sensorcalibrationv2/getbydevicehandle?handle=" + handle);
        }

        [Fact]
        public async Task GetByDeviceAnswersThatDevicesCalibration()
        {
            SensorCalibrationV2 calibration = await Get(1);

            Assert.Equal(1, calibration.Device.Handle);
            // Device 1 starts in Standard mode.
            Assert.Equal(AdjustmentMode.Standard, calibration.AdjustmentMode);
        }

        [Fact]
        public async Task PutByFeatureReplacesTheDevicesCalibration()
        {
            // The body names the target in Device.Handle and gives AdjustmentMode by its name
            // "Pro"; only device 2 changes, so device 1 stays Standard.
            Assert.True(await Answer<bool>(HttpMethod.Put, "sensorcalibrationv2/putbyfeature", "{\"Device\":{\"Handle\":2},\"AdjustmentMode\":\"Pro\",\"StandardAdjustment\":{\"LiftOffDistance\":5}}"));

            SensorCalibrationV2 calibration = await Get(2);
            Assert.Equal(AdjustmentMode.Pro, calibration.AdjustmentMode);
            Assert.Equal(5, calibration.StandardAdjustment.LiftOffDistance);
            Assert.Equal(AdjustmentMode.Standard, (await Get(1)).AdjustmentMode);
        }

        [Fact]
        public async Task AdjustmentModeSetsTheMode()
        {
            // The body is the bare JSON string "Pro", and the answer echoes the mode that was set.
            Assert.Equal(AdjustmentMode.Pro, await Answer<AdjustmentMode>(HttpMethod.Post, "sensorcalibrationv2/adjustmentmode?handle=1", "\"Pro\""));
            Assert.Equal(AdjustmentMode.Pro, (await Get(1)).AdjustmentMode);
        }

        [Fact]
        public async Task StandardAdjustmentSetsTheStandardValues()
        {
            StandardAdjustment answer = await Answer<StandardAdjustment>(HttpMethod.Post, "sensorcalibrationv2/standardadjustment?handle=1", "{\"LiftOffDistance\":3}");

            Assert.Equal(3, answer.LiftOffDistance);
            Assert.Equal(3, (await Get(1)).StandardAdjustment.LiftOffDistance);
        }

        [Fact]
        public async Task ProAdjustmentSetsTheProValues()
        {
            // LiftOffDistance is 2 and LandingDistance is 1, so reading both back shows that each
            // value is stored in its own field.
            ProAdjustment answer = await Answer<ProAdjustment>(HttpMethod.Post, "sensorcalibrationv2/proadjustment?handle=1", "{\"LiftOffDistance\":2,\"LandingDistance\":1}");

            Assert.Equal(1, answer.LandingDistance);
            ProAdjustment stored = (await Get(1)).ProAdjustment;
            Assert.Equal(2, stored.LiftOffDistance);
            Assert.Equal(1, stored.LandingDistance);
        }

        [Theory]
        [InlineData("GET", "getbydevicehandle?handle=9", null)]
        [InlineData("POST", "adjustmentmode?handle=9", "\"Pro\"")]
        [InlineData("POST", "standardadjustment?handle=9", "{\"LiftOffDistance\":3}")]
        [InlineData("POST", "proadjustment?handle=9", "{\"LiftOffDistance\":2}")]
        public async Task UnknownHandleIsA500NamingTheMissingDevice(string method, string action, string json)
        {
            // Answer is told to expect a 500, and the error body is then read as a JSON string.
            string answer = await Answer<string>(new HttpMethod(method), "sensorcalibrationv2/" + action, json, HttpStatusCode.InternalServerError);

            Assert.Equal("device instance is null.", answer);
        }

        [Fact]
        public async Task CommandThatNoConfiguratorCanRunIsA500WithItsError()
        {
            // Through putbyfeature an unknown handle gives a different message from the direct
            // routes: it names the command that no configurator could run.
            string answer = await Answer<string>(HttpMethod.Put, "sensorcalibrationv2/putbyfeature", "{\"Device\":{\"Handle\":9}}", HttpStatusCode.InternalServerError);

            Assert.Equal("No configurator can run PutActiveSensorCalibrationV2Command.", answer);
        }
    }
}
