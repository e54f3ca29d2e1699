// Stand-in for the host's configurator manager: finds devices and runs commands on the
// configurators that it holds.
using System.Collections.Generic;
using System.Linq;
using Common.Configurator;
using Contract.Common;

namespace Stubs
{
    public class ConfiguratorManager : IConfiguratorManager
    {
        private readonly BaseConfigurator[] _configurators;

        public ConfiguratorManager(params BaseConfigurator[] configurators)
        {
            _configurators = configurators;
        }

        public Device FindDevice(long handle)
        {
            return _configurators.SelectMany(configurator => configurator.SpecificDevice).FirstOrDefault(device => device.Handle == handle);
        }

        public void ExecuteCommand<TFeature, TResult>(IConfiguratorCommand<TFeature, TResult> command)
        {
            bool executed = false;

            foreach (BaseConfigurator configurator in _configurators.Where(command.CanExecute))
            {
                command.Execute(configurator as IFeatureResolver<TFeature>);
                executed = true;
            }

            if (!executed && string.IsNullOrEmpty(command.Error))
                command.Error = string.Format("No configurator can run {0}.", command.GetType().Name);
        }
    }
}
