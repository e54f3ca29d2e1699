/*
 * Web API controller for the SensorCalibrationV2 feature. Plain get and put actions delegate to
 * helpers in the base controller. The three POST actions each look a device up by handle, build a
 * set command from the concrete SensorCalibrationV2CommandFactory, and hand it to the configurator
 * manager. They then translate command.Error and command.Result into an HTTP response: 200 with
 * the result, or 500 with a message or an empty body.
 */
using Common.Configurator;
using Common.Internal;
using Contract.Common;
using Contract.SensorCalibrationLib;
using Controller.BaseController;
using Controller.SensorCalibrationV2Lib.Commands;
using System;
using System.Linq;
using System.Net;
using System.Web.Http;

namespace Controller.SensorCalibrationV2Lib
{
    public class SensorCalibrationV2Controller : BaseAdvancedFeatureController<SensorCalibrationV2CommandFactory>
    {
        /// <summary>
        /// The factory arrives through the constructor; its registration is supplied by
        /// SensorCalibrationV2ControllerPackage.
        /// </summary>
        public SensorCalibrationV2Controller(ITextLogger logger, IConfiguratorManager manager, ICommandFactory<SensorCalibrationV2CommandFactory> factory)
            : base(logger, manager, factory)
        {           
        }

        [ActionName("getbydevicehandle")]
        public IHttpActionResult Get(long handle)
        {
            // Unlike the POST actions, this does not check the found device before passing it on,
            // so a handle with no match reaches the base helper as whatever FindDevice returned.
            Device device = _manager.FindDevice(handle);

            return this.DoGetByDevice<SensorCalibrationV2, SensorCalibrationV2>(device);
        }

        [ActionName("putbyfeature")]        
        public IHttpActionResult Put([FromBody]SensorCalibrationV2 item)
        {
            // Binds the SensorCalibrationV2 from the request body and relies entirely on the base
            // put helper.
            return this.DoPutByFeature<SensorCalibrationV2, bool>(item);
        }

        /// <summary>
        /// The handle selects the device and the body carries the mode; the response body on
        /// success is the mode the command stored as its Result.
        /// </summary>
        [ActionName("adjustmentmode")]
        public IHttpActionResult PostAdjustmentMode(long handle, [FromBody]AdjustmentMode adjustmentMode)
        {
            Device device = _manager.FindDevice(handle);
            // Starts as null but is read after the try only on paths where it was assigned,
            // because every path that leaves it null throws and then returns from a catch.
            IConfiguratorCommand<SensorCalibrationV2, AdjustmentMode> command = null;

            _logger.Info("Received adjustmentmode command from client.");

            try
            {
                if (device != null)
                {
                    // The Set* builder methods are called on the concrete factory type, so an
                    // injected factory of any other type is reported as an error instead of
                    // building a command.
                    SensorCalibrationV2CommandFactory factory = _factory as SensorCalibrationV2CommandFactory;

                    if (factory != null)
                    {
                        // The factory's internal as-cast yields non-null here because
                        // SetCalibrationV2ModeCommand implements exactly
                        // IConfiguratorCommand<SensorCalibrationV2, AdjustmentMode>.
                        command = factory.SetCalibrationV2ModeCommand<SensorCalibrationV2, AdjustmentMode>(device, adjustmentMode);

                        if (command != null)
                        {
                            // The outcome is not returned by this call; it is read below from the
                            // command's Error and Result properties.
                            _manager.ExecuteCommand<SensorCalibrationV2, AdjustmentMode>(command);
                        }
                        else
                            throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
                    }
                    else
                        throw new NullReferenceException("sensorCalibrationV2CommandFactory instance is null.");
                }
                else
                    throw new NullReferenceException("device instance is null.");
            }
            catch (NullReferenceException e)
            {
                _logger.Error(string.Format("{0}", e));
                // This branch sends the exception's message, without its stack trace, in the
                // response body.
                return Content(HttpStatusCode.InternalServerError, e.Message);
            }
            catch (Exception e)
            {
                // Any other exception, including one thrown during ExecuteCommand, is logged in
                // full and answered with a bare 500 that has no body.
                _logger.Error(string.Format("{0}", e));
                return InternalServerError();
            }
            
            // An empty or null Error counts as success, and only then is Result returned with a
            // 200.
            if (string.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed calibrationmode command.");
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                // The command's own error text is logged and echoed to the client in a 500 body.
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }

        /// <summary>
        /// Same flow as PostAdjustmentMode, but it builds the universal tracking command from a
        /// StandardAdjustment body.
        /// </summary>
        [ActionName("standardadjustment")]
        public IHttpActionResult PostStandardAdjustment(long handle, [FromBody]StandardAdjustment standardAdjustment)
        {
            Device device = _manager.FindDevice(handle);
            IConfiguratorCommand<SensorCalibrationV2, StandardAdjustment> command = null;

            _logger.Info("Received standard adjustment command from client.");

            try
            {
                if (device != null)
                {
                    SensorCalibrationV2CommandFactory factory = _factory as SensorCalibrationV2CommandFactory;

                    if (factory != null)
                    {
                        command = factory.SetUniversalTrackingCommand<SensorCalibrationV2, StandardAdjustment>(device, standardAdjustment);

                        if (command != null)
                        {
                            _manager.ExecuteCommand<SensorCalibrationV2, StandardAdjustment>(command);
                        }
                        else
                            throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
                    }
                    else
                        throw new NullReferenceException("sensorCalibrationV2CommandFactory instance is null.");
                }
                else
                    throw new NullReferenceException("device instance is null.");
            }
            catch (NullReferenceException e)
            {
                _logger.Error(string.Format("{0}", e));
                return Content(HttpStatusCode.InternalServerError, e.Message);
            }
            catch (Exception e)
            {
                _logger.Error(string.Format("{0}", e));
                return InternalServerError();
            }

            // Here command is non-null for the same reason as in PostAdjustmentMode: every path
            // without a command has already returned from a catch.
            if (string.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed smarttracking command.");
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }            
        }

        /// <summary>
        /// Same flow again, using SetAdvancedTrackingCommand with a ProAdjustment body; on success
        /// the adjustment itself is echoed back.
        /// </summary>
        [ActionName("proadjustment")]
        public IHttpActionResult PostProAdjustment(long handle, [FromBody]ProAdjustment proAdjustment)
        {
            Device device = _manager.FindDevice(handle);
            IConfiguratorCommand<SensorCalibrationV2, ProAdjustment> command = null;

            _logger.Info("Received pro adjustment command from client.");

            try
            {
                if (device != null)
                {
                    SensorCalibrationV2CommandFactory factory = _factory as SensorCalibrationV2CommandFactory;

                    if (factory != null)
                    {
                        command = factory.SetAdvancedTrackingCommand<SensorCalibrationV2, ProAdjustment>(device, proAdjustment);

                        if (command != null)
                        {
                            _manager.ExecuteCommand<SensorCalibrationV2, ProAdjustment>(command);
                        }
                        else
                            throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
                    }
                    else
                        throw new NullReferenceException("sensorCalibrationV2CommandFactory instance is null.");
                }
                else
                    throw new NullReferenceException("device instance is null.");
            }
            catch (NullReferenceException e)
            {
                _logger.Error(string.Format("{0}", e));
                return Content(HttpStatusCode.InternalServerError, e.Message);
            }
            catch (Exception e)
            {
                _logger.Error(string.Format("{0}", e));
                return InternalServerError();
            }

            if (string.IsNullOrEmpty(command.Error))
            {
                _logger.Info("Successfully executed smarttracking command.");
                return Ok(command.Result);
            }
            else
            {
                _logger.Error(command.Error);
                return Content(HttpStatusCode.InternalServerError, command.Error);
            }
        }
    }
}
