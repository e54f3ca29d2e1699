namespace Contract.SensorCalibrationLib
{
    /// <summary>
    /// The adjustment that a calibration uses.
    /// </summary>
    public enum AdjustmentMode
    {
        Standard,
        Pro
    }
}
