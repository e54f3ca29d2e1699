/*
 * Applies a ProAdjustment to one device through the SensorCalibrationV2 resolver and records
 * either the applied value or an error text. A caller checks CanExecute against a configurator
 * first, then calls Execute with that feature's resolver. Success shows as Error staying null or
 * empty and Result holding the adjustment that was passed to the constructor.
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
    public class SetAdvancedTrackingCommand : IConfiguratorCommand<SensorCalibrationV2, ProAdjustment>
    {
        private readonly ITextLogger _logger;
        private readonly Device _device;

        public string Error { get; set; }
        public ProAdjustment Result { get; private set; }

        ProAdjustment _proAdjustment;

        public SetAdvancedTrackingCommand(ITextLogger logger, Device device, ProAdjustment proAdjustment)
        {
            _logger = logger;
            _device = device;
            _proAdjustment = proAdjustment;
        }

        public bool CanExecute(BaseConfigurator configurator)
        {
            // Passes only when the configurator offers the SensorCalibrationV2 feature and lists a
            // device equal to the stored one. A missing feature or device returns false without
            // setting Error, while a null configurator or null device sets Error.
            if (configurator != null && _device != null)
            {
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
                // The resolver must also implement ISensorfCalibrationV2Resolver; if the cast
                // yields null, the failure message is set just as when SetProAdjustment returns
                // false.
                ISensorfCalibrationV2Resolver sensorCalibrationResolver = resolver as ISensorfCalibrationV2Resolver;

                if (sensorCalibrationResolver != null &&
                    sensorCalibrationResolver.SetProAdjustment(_device, _proAdjustment))
                {
                    Result = _proAdjustment;
                    return;
                }
                else
                    Error = string.Format("Set pro adjustment failed for {0}.", _proAdjustment);
            }
            else
                Error = "Resolver is null";
        }
    }
}
