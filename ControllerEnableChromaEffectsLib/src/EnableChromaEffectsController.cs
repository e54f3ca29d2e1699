namespace Controller.EnableChromaEffectsLib
{
    using System.Collections.Generic;
    using Common.Configurator;
    using Common.DeviceDetection;
    using Common.Internal;
    using Common.LightingLib;
    using Contract.Common;
    using Contract.LightingEffectsLib;
    using BaseController;
    using System;
    using System.Web.Http;

    /// <summary>
    /// Exposes the API for all EnableChromaEffects configurations.
    /// </summary>
    public class EnableChromaEffectsController : BaseAdvancedFeatureController<EnableChromaEffectsCommandFactory>
    {
        private readonly IFeatureManager _featureManager;

        private readonly IThreadSafeList<ConnectedDevice> _connectedDevices;

        private readonly IGeneralChromaLighting _generalChromaLighting;

        /// <summary>
        /// Required base constructor
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="manager"></param>
        /// <param name="factory"></param>
        public EnableChromaEffectsController(ITextLogger logger, IConfiguratorManager manager, ICommandFactory<EnableChromaEffectsCommandFactory> factory, IFeatureManager featureManager, IThreadSafeList<ConnectedDevice> devices, IGeneralChromaLighting generalChromaLighting)
            : base(logger, manager, factory)
        {
            this._featureManager = featureManager;
            this._connectedDevices = devices;
            this._generalChromaLighting = generalChromaLighting;
        }

        #region GET Commands

        /// <summary>
        /// Get service for all EnableChromaEffects (Get all instances of the service)
        /// </summary>
        /// <returns>List of EnableChromaEffects in JSON</returns>
        [ActionName("getall")]
        public IHttpActionResult GetAll()
        {
            return DoGetAll<EnableChromaEffects, List<EnableChromaEffects>>();
        }

        /// <summary>
        /// Get service for a specific device
        /// </summary>
        /// <param name="handle"></param>
        /// <returns>EnableChromaEffects configuration in JSON</returns>
        [ActionName("getbydevicehandle")]
        public IHttpActionResult Get(long handle)
        {
            var device = _manager.FindDevice(handle);
         
            // FindDevice's result goes straight through; an unknown handle is left to
            // DoGetByDevice to handle.
            return DoGetByDevice<EnableChromaEffects, EnableChromaEffects>(device);
        }

        #endregion

        #region PUT Commands
        /// <summary>
        /// Put service for a specific device
        /// </summary>
        /// <param name="handle">The associated device handle for the requested change.</param>
        /// <param name="flag">Whether the effects are to be enabled.</param>
        /// <returns>Action result regarding the success of the call.</returns>
        [ActionName("enableeffects")]
        public IHttpActionResult PutEnableChromaEffects(long handle, bool flag)
        {
            try
            {
                var device = _manager.FindDevice(handle);
                // The flag is stored as a number, so true becomes 1 and false becomes 0.
                EnableChromaEffects enableChromaEffects = new EnableChromaEffects { Device = device, Enabled = Convert.ToUInt32(flag) };
                // The lighting service is optional here; when it is absent, only the saved
                // configuration is updated.
                if (_generalChromaLighting != null)
                {
                    // The hardware change is applied before the setting is saved, so a failure
                    // here throws and the save never runs.
                    _generalChromaLighting.EnableChromaEffects(flag, device);
                }
                return DoPutByFeature<EnableChromaEffects, bool>(enableChromaEffects);
            }
            catch (Exception ex)
            {
                // The exception is logged only by its message, and the caller always gets a 500
                // with no further detail.
                _logger.Info(String.Format("PutEnableChromaEffects: Exception {0}", ex.Message));
            }

            return InternalServerError();
        }
        #endregion
    }
}
