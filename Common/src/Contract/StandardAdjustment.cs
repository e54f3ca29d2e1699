namespace Contract.SensorCalibrationLib
{
    /// <summary>
    /// The value of standard tracking.
    /// </summary>
    public class StandardAdjustment
    {
        public int LiftOffDistance { get; set; }
    }
}
