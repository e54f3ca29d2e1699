namespace Contract.PhilipsHue
{
    /// <summary>
    /// A group of lights on the bridge that a client selects.
    /// </summary>
    public class EntertainmentGroup
    {
    }
}
