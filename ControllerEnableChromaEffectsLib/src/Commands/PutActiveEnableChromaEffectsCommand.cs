namespace Controller.EnableChromaEffectsLib.Commands
{
    using Common;
    using Common.Internal;
    using Contract.LightingEffectsLib;
    using BaseController;

    /// <summary>
    /// A command to provide EnableChromaEffects effect-related parameters to the backend.
    /// </summary>
    public class PutActiveEnableChromaEffectsCommand : BaseAdvancedFeaturePutByFeatureCommand<EnableChromaEffects, bool>
    {
        /// <summary>
        /// The item may be null if the factory was given a parameter of another type.
        /// </summary>
        public PutActiveEnableChromaEffectsCommand(ITextLogger logger, EnableChromaEffects item) :
            base(logger, item)
        {
        }
    }
}
