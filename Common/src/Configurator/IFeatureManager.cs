namespace Common.Configurator
{
    /// <summary>
    /// Keeps track of the features that the devices offer.
    /// </summary>
    public interface IFeatureManager
    {
    }
}
