namespace Common.Configurator
{
    /// <summary>
    /// A command that the configurator manager runs on each configurator that can execute it;
    /// failures are reported through Error.
    /// </summary>
    public interface IConfiguratorCommand<TFeature, TResult>
    {
        string Error { get; set; }

        TResult Result { get; }

        bool CanExecute(BaseConfigurator configurator);

        void Execute(IFeatureResolver<TFeature> resolver);
    }
}
