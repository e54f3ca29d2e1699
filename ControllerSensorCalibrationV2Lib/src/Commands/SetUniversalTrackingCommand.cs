/*
 * Writes a StandardAdjustment to one device via the SensorCalibrationV2 resolver, following the
 * same gate-then-execute pattern as the other set commands. CanExecute confirms that the
 * configurator has the feature and knows the device. Execute delegates to SetStandardAdjustment
 * and then either mirrors the input into Result or fills Error, which callers inspect afterwards.
 */
using System;
using System.Linq;
using Common.Configurator;
using Common.Internal;
using Common.SensorCalibrationLib;
using Contract.Common;
using Contract.SensorCalibrationLib;

namespace Controller.SensorCalibrationV2Lib.Commands
{
    public class SetUniversalTrackingCommand : IConfiguratorCommand<SensorCalibrationV2, StandardAdjustment>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;

        public string Error { get; set; }
        public StandardAdjustment Result { get; private set; }

        StandardAdjustment _standardAdjustment;

        public SetUniversalTrackingCommand(ITextLogger logger, Device device, StandardAdjustment standardAdjustment)
        {
            _logger = logger;
            _device = device;
            _standardAdjustment = standardAdjustment;
        }

        public bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator != null && _device != null)
            {
                // Returns true only when both conditions hold; when the feature is absent or no
                // listed device equals the stored one, it returns false and Error stays unset.
                if (configurator.HasFeature(SensorCalibrationV2._id) &&
                    configurator.SpecificDevice.Any(device => device.Equals(_device)))
                    return true;
            }
            else
                Error = "Configurator is null";

            return false;
        }

        public void Execute(IFeatureResolver<SensorCalibrationV2> resolver)
        {
            if (resolver != null)
            {
                ISensorfCalibrationV2Resolver sensorCalibrationResolver = resolver as ISensorfCalibrationV2Resolver;

                // The resolver argument is typed by the generic interface, so it must also
                // implement ISensorfCalibrationV2Resolver; any other resolver ends in the error
                // branch.
                if (sensorCalibrationResolver != null &&
                    sensorCalibrationResolver.SetStandardAdjustment(_device, _standardAdjustment))
                {
                    Result = _standardAdjustment;
                    return;
                }
                else
                    Error = string.Format("Set standard adjustment failed for {0}.", _standardAdjustment);
            }
            else
                Error = "Resolver is null";
        }
    }
}
