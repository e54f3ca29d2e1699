/*
 * Defines the get-all command for EnableChromaEffects, typed to return a list of them; all
 * behavior comes from the generic base command, which gets only the logger.
 */
namespace Controller.EnableChromaEffectsLib.Commands
{
    using Common;
    using Common.Internal;
    using Contract.LightingEffectsLib;
    using System.Collections.Generic;
    using BaseController;

    /// <summary>
    /// Provides all available EnableChromaEffects configurations.
    /// </summary>
    public class GetAllActiveEnableChromaEffectsCommand : BaseAdvancedFeatureGetAllCommand<EnableChromaEffects, List<EnableChromaEffects>>
    {
        public GetAllActiveEnableChromaEffectsCommand(ITextLogger logger)
            : base(logger)
        {
        }
    }
}
