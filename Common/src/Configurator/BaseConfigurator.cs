using System.Collections.Generic;
using Contract.Common;

namespace Common.Configurator
{
    /// <summary>
    /// A configurator drives a set of devices and offers features for them.
    /// </summary>
    public abstract class BaseConfigurator
    {
        public abstract IEnumerable<Device> SpecificDevice { get; }

        public abstract bool HasFeature(string id);
    }
}
