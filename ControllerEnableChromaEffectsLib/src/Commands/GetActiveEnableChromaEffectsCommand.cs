namespace Controller.EnableChromaEffectsLib.Commands
{
    using Common;
    using Common.Internal;
    using Contract.LightingEffectsLib;
    using BaseController;

    /// <summary>
    /// A basic command for handling GETting a device associated EnableChromaEffects configuration.
    /// </summary>
    public class GetActiveEnableChromaEffectsCommand : BaseAdvancedFeatureGetByDeviceCommand<EnableChromaEffects, EnableChromaEffects>
    {
        /// <summary>
        /// The device may be null if the factory was given a parameter of another type.
        /// </summary>
        public GetActiveEnableChromaEffectsCommand(ITextLogger logger, Contract.Common.Device device)
            : base(logger, device)
        {
        }

    }
}
