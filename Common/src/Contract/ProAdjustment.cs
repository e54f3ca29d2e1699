namespace Contract.SensorCalibrationLib
{
    /// <summary>
    /// The series of pro adjustment values.
    /// </summary>
    public class ProAdjustment
    {
        public int LiftOffDistance { get; set; }

        public int LandingDistance { get; set; }
    }
}
