using Contract.Common;

namespace Common.Configurator
{
    /// <summary>
    /// Builds the commands of one feature; TFactory is the factory's own type, so that each
    /// feature's factory is registered under its own service.
    /// </summary>
    public interface ICommandFactory<TFactory>
    {
        IConfiguratorCommand<TFeature, TResult> GetAllCommand<TFeature, TResult>() where TFeature : IFeature;

        IConfiguratorCommand<TFeature, TResult> GetCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature;

        IConfiguratorCommand<TFeature, TResult> PostCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature;

        IConfiguratorCommand<TFeature, TResult> PutCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature;

        IConfiguratorCommand<TFeature, TResult> DeleteCommand<TFeature, TResult, TParam>(TParam parameter) where TFeature : IFeature;
    }
}
