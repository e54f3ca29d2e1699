/*
 * Writes one feature. The command holds the item, accepts configurators that resolve TFeature and
 * list the item's Device, and on Execute passes the item to the resolver's Put; a true answer
 * becomes the Result.
 */
using System.Linq;
using Common.Configurator;
using Common.Internal;
using Contract.Common;

namespace Controller.BaseController
{
    /// <summary>
    /// Hands a feature to the configurator that drives its device; the resolver's answer is the
    /// Result.
    /// </summary>
    public abstract class BaseAdvancedFeaturePutByFeatureCommand<TFeature, TResult> : IConfiguratorCommand<TFeature, TResult>
        where TFeature : IFeature
    {
        private readonly TFeature _item;

        public string Error { get; set; }
        public TResult Result { get; private set; }

        protected BaseAdvancedFeaturePutByFeatureCommand(ITextLogger logger, TFeature item)
        {
            _item = item;
        }

        public bool CanExecute(BaseConfigurator configurator)
        {
            if (configurator != null && _item != null)
            {
                // When _item.Device is null, Equals against each listed device is false, so no
                // configurator accepts the command.
                if (configurator is IFeatureResolver<TFeature> &&
                    configurator.SpecificDevice.Any(device => device.Equals(_item.Device)))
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
                if (resolver.Put(_item))
                {
                    // The cast through object compiles for any TResult, but at run time it
                    // succeeds only when TResult is bool or a type a boxed bool converts to, such
                    // as object; otherwise the InvalidCastException gets the controller's bare
                    // 500.
                    Result = (TResult)(object)true;
                    return;
                }
                else
                    Error = string.Format("Put failed for device {0}.", _item.Device.Handle);
            }
            else
                Error = "Resolver is null";
        }
    }
}
