namespace Controller.EnableChromaEffectsLib
{
    using Common.Configurator;
    using SimpleInjector;
    using SimpleInjector.Packaging;

    /// <summary>
    /// An IPackage implementation for the purposes of registering objects necessary for enabling EnableChromaEffects configuration.
    /// </summary>
    public class EnableChromaEffectsControllerPackage : IPackage
    {
        #region IPackage implementation

        /// <summary>
        /// Method for registration of internal objects necessary for enabling EnableChromaEffects relevant APIs.
        /// </summary>
        /// <param name="container"></param>
        public void RegisterServices(Container container)
        {
            // Only the factory is registered here; the controller's other dependencies must be
            // registered elsewhere in the container.
            container.Register<ICommandFactory<EnableChromaEffectsCommandFactory>, EnableChromaEffectsCommandFactory>();
        }

        #endregion
    }
}
