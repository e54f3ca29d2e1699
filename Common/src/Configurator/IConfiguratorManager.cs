using Contract.Common;

namespace Common.Configurator
{
    /// <summary>
    /// Finds devices and runs commands on the configurators that drive them.
    /// </summary>
    public interface IConfiguratorManager
    {
        Device FindDevice(long handle);

        void ExecuteCommand<TFeature, TResult>(IConfiguratorCommand<TFeature, TResult> command);
    }
}
