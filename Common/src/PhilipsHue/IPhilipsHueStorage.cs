namespace Common.PhilipsHue
{
    /// <summary>
    /// Stores what is known of the bridge.
    /// </summary>
    public interface IPhilipsHueStorage
    {
        bool DeleteAll();
    }
}
