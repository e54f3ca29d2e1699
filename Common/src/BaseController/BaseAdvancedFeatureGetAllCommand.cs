/*
 * Gathers one feature from every matching configurator into a single collection. The manager asks
 * CanExecute of each configurator and calls Execute on those that resolve TFeature, and each call
 * appends that resolver's features to the same Result.
 */
using System.Collections.Generic;
using Common.Configurator;
using Common.Internal;

namespace Controller.BaseController
{
    /// <summary>
    /// Collects the features that every configurator it runs on holds into one list.
    /// </summary>
    public abstract class BaseAdvancedFeatureGetAllCommand<TFeature, TResult> : IConfiguratorCommand<TFeature, TResult>
        where TResult : ICollection<TFeature>, new()
    {
        public string Error { get; set; }
        /// <summary>
        /// Result starts as an empty TResult, so a run in which no resolver adds anything still
        /// yields a collection, not null.
        /// </summary>
        public TResult Result { get; private set; } = new TResult();

        protected BaseAdvancedFeatureGetAllCommand(ITextLogger logger)
        {
        }

        public bool CanExecute(BaseConfigurator configurator)
        {
            // Error is set only for a null configurator; one that is not a resolver just answers
            // false.
            if (configurator != null)
                return configurator is IFeatureResolver<TFeature>;

            Error = "Configurator is null";
            return false;
        }

        public void Execute(IFeatureResolver<TFeature> resolver)
        {
            if (resolver != null)
            {
                IEnumerable<TFeature> features = resolver.GetAll();

                if (features != null)
                {
                    foreach (TFeature feature in features)
                        Result.Add(feature);
                    // When a later resolver's GetAll gives null, Error is set while the features
                    // added by earlier resolvers stay in Result.
                    return;
                }
                else
                    Error = "Get all failed.";
            }
            else
                Error = "Resolver is null";
        }
    }
}
