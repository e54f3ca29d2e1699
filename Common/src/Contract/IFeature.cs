namespace Contract.Common
{
    /// <summary>
    /// A feature that a device offers; it belongs to its Device.
    /// </summary>
    public interface IFeature
    {
        Device Device { get; }
    }
}
