/*
 * Builds the command objects for the EnableChromaEffects feature on request, handing each one the
 * logger given at construction; get-all, get-by-device and put are supported, while post and
 * delete throw NotSupportedException.
 */
namespace Controller.EnableChromaEffectsLib
{
    using Common.Configurator;
    using Common.Internal;

    public class EnableChromaEffectsCommandFactory : ICommandFactory<EnableChromaEffectsCommandFactory>
    {
        private readonly ITextLogger _logger;

        public EnableChromaEffectsCommandFactory(ITextLogger logger)
        {
            _logger = logger;
        }

        #region GET Commands

        public IConfiguratorCommand<TFeature, TResult> GetAllCommand<TFeature, TResult>()
            where TFeature : Contract.Common.IFeature
        {
            // The as cast yields null, not an exception, when TFeature and TResult don't match the
            // command's EnableChromaEffects and List<EnableChromaEffects> types.
            return new Commands.GetAllActiveEnableChromaEffectsCommand(_logger) as IConfiguratorCommand<TFeature, TResult>;
        }

        public IConfiguratorCommand<TFeature, TResult> GetCommand<TFeature, TResult, TParam>(TParam parameter)
            where TFeature : Contract.Common.IFeature
        {
            // A parameter that isn't a Device reaches the command as null; the result is also null
            // unless both type arguments are EnableChromaEffects.
            return new Commands.GetActiveEnableChromaEffectsCommand(_logger, parameter as Contract.Common.Device) as IConfiguratorCommand<TFeature, TResult>;
        }

        #endregion

        #region POST Commands

        public IConfiguratorCommand<TFeature, TResult> PostCommand<TFeature, TResult, TParam>(TParam parameter)
            where TFeature : Contract.Common.IFeature
        {
            throw new System.NotSupportedException();
        }

        #endregion

        #region PUT Commands

        public IConfiguratorCommand<TFeature, TResult> PutCommand<TFeature, TResult, TParam>(TParam parameter)
            where TFeature : Contract.Common.IFeature
        {
            // Needs an EnableChromaEffects parameter and a TResult of bool; other types give null
            // rather than throwing.
            return new Commands.PutActiveEnableChromaEffectsCommand(_logger, parameter as Contract.LightingEffectsLib.EnableChromaEffects) as IConfiguratorCommand<TFeature, TResult>;
        }

        #endregion

        #region DELETE Commands

        public IConfiguratorCommand<TFeature, TResult> DeleteCommand<TFeature, TResult, TParam>(TParam parameter)
            where TFeature : Contract.Common.IFeature
        {
            throw new System.NotSupportedException();
        }

        #endregion

    }
}
