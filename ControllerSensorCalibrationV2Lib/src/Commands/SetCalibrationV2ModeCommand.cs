/*
 * Switches one device's calibration AdjustmentMode through the SensorCalibrationV2 resolver.
 * CanExecute gates the command on a configurator, and Execute then performs the change. The
 * outcome lives in mutable state: Result receives the requested mode on success, and Error
 * receives a text on any failure, so callers read both after Execute instead of getting a return
 * value.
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
    public class SetCalibrationV2ModeCommand : IConfiguratorCommand<SensorCalibrationV2, AdjustmentMode>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;

        public string Error { get; set; }
        public AdjustmentMode Result { get; private set; }

        AdjustmentMode _adjustmentMode;

        public SetCalibrationV2ModeCommand(ITextLogger logger, Device device, AdjustmentMode adjustmentMode)
        {
            _logger = logger;
            _device = device;
            _adjustmentMode = adjustmentMode;
        }

        public bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator != null && _device != null)
            {
                // The device is matched by Equals against the configurator's SpecificDevice list,
                // so an equal but distinct Device instance also qualifies.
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

                // If the cast to ISensorfCalibrationV2Resolver fails, short-circuit evaluation
                // skips SetAdjustmentMode and goes straight to the error text.
                if (sensorCalibrationResolver != null &&
                    sensorCalibrationResolver.SetAdjustmentMode(_device, _adjustmentMode))
                {
                    // Result is only assigned here, so after a failed Execute it keeps the default
                    // AdjustmentMode value.
                    Result = _adjustmentMode;
                    return;
                }
                else
                    Error = string.Format("Set adjustment mode failed for {0}.", _adjustmentMode);
            }
            else
                Error = "Resolver is null";
        }
    }
}
