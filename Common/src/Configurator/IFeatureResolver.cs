using System.Collections.Generic;
using Contract.Common;

namespace Common.Configurator
{
    /// <summary>
    /// Reads and writes one feature of the devices that a configurator drives.
    /// </summary>
    public interface IFeatureResolver<TFeature>
    {
        TFeature Get(Device device);

        IEnumerable<TFeature> GetAll();

        bool Put(TFeature feature);
    }
}
