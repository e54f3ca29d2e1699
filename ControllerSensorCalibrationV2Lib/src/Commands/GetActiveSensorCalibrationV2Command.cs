/*
 * A get-by-device command for SensorCalibrationV2 that inherits all of its behaviour from its base
 * class; the constructor only forwards the logger and the target device.
 */
using Common.Configurator;
using Common.Internal;
using Contract.Common;
using Contract.SensorCalibrationLib;
using Controller.BaseController;

namespace Controller.SensorCalibrationV2Lib.Commands
{
    public class GetActiveSensorCalibrationV2Command : BaseAdvancedFeatureGetByDeviceCommand<SensorCalibrationV2, SensorCalibrationV2>
    {
        public GetActiveSensorCalibrationV2Command(ITextLogger logger, Device device)
            : base(logger, device)
        {
                   
        }
    }
}
