using Common.Configurator;
using Contract.Common;
using Contract.SensorCalibrationLib;

namespace Common.SensorCalibrationLib
{
    /// <summary>
    /// Resolver of the sensor calibration V2 feature, with the setters of its adjustments.
    /// </summary>
    public interface ISensorfCalibrationV2Resolver : IFeatureResolver<SensorCalibrationV2>
    {
        bool SetAdjustmentMode(Device device, AdjustmentMode adjustmentMode);

        bool SetStandardAdjustment(Device device, StandardAdjustment standardAdjustment);

        bool SetProAdjustment(Device device, ProAdjustment proAdjustment);
    }
}
