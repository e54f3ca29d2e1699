/*
 * Reads one device's feature. The command keeps the requested device, accepts only configurators
 * that resolve TFeature and list an equal device, and on Execute stores the resolver's answer as
 * Result when it is a TResult.
 */
using System.Linq;
using Common.Configurator;
using Common.Internal;
using Contract.Common;

namespace Controller.BaseController
{
    /// <summary>
    /// Reads the feature that a configurator holds for one device.
    /// </summary>
    public abstract class BaseAdvancedFeatureGetByDeviceCommand<TFeature, TResult> : IConfiguratorCommand<TFeature, TResult>
    {
        private readonly Device _device;

        public string Error { get; set; }
        public TResult Result { get; private set; }

        protected BaseAdvancedFeatureGetByDeviceCommand(ITextLogger logger, Device device)
        {
            _device = device;
        }

        /// <summary>
        /// A configurator has the feature when it is the feature's resolver.
        /// </summary>
        public bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator != null && _device != null)
            {
                // Any uses Device.Equals, which compares handles, so a device with handle 2 from a
                // request matches the configurator's own device with handle 2; a configurator
                // without it is skipped and no Error is set.
                if (configurator is IFeatureResolver<TFeature> &&
                    configurator.SpecificDevice.Any(device => device.Equals(_device)))
                    return true;
            }
            else
                Error = "Configurator is null";

            return false;
        }

        public void Execute(IFeatureResolver<TFeature> resolver)
        {
            if (resolver != null)
            {
                // The pattern test fails both on a null answer and on one that is not a TResult,
                // and either case gives the "Get failed" error with the device's handle.
                if (resolver.Get(_device) is TResult result)
                {
                    Result = result;
                    return;
                }
                else
                    Error = string.Format("Get failed for device {0}.", _device.Handle);
            }
            else
                Error = "Resolver is null";
        }
    }
}
