/*
 * A put-by-feature command that writes a SensorCalibrationV2 item and reports a bool result; all
 * logic is inherited, and the constructor just forwards the logger and the item.
 */
using Common.Configurator;
using Common.Internal;
using Contract.Common;
using Contract.SensorCalibrationLib;
using Controller.BaseController;

namespace Controller.SensorCalibrationV2Lib.Commands
{
    public class PutActiveSensorCalibrationV2Command : BaseAdvancedFeaturePutByFeatureCommand<SensorCalibrationV2, bool>
    {
        public PutActiveSensorCalibrationV2Command(ITextLogger logger, SensorCalibrationV2 item)
            : base(logger, item)
        {
                   
        }
        
    }
}
