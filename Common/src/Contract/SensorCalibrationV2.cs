/*
 * Holds one device's sensor calibration, with its adjustment mode and both sets of adjustment
 * values; _id is the name a configurator's HasFeature compares against.
 */
using Contract.Common;

namespace Contract.SensorCalibrationLib
{
    /// <summary>
    /// The sensor calibration of one device.
    /// </summary>
    public class SensorCalibrationV2 : IFeature
    {
        public const string _id = "SensorCalibrationV2";

        public Device Device { get; set; }

        public AdjustmentMode AdjustmentMode { get; set; }

        public StandardAdjustment StandardAdjustment { get; set; }

        public ProAdjustment ProAdjustment { get; set; }
    }
}
