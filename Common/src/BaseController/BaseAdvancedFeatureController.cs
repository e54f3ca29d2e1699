/*
 * Turns each feature request into a configurator command and an HTTP answer. Each Do method wraps
 * a factory call in a delegate, and DoCommand runs that delegate inside its try block, has the
 * manager execute the command, then maps the outcome to 200 or 500. Because the command is created
 * inside the try, a null factory, device or item, or a factory that returns null, becomes a
 * NullReferenceException whose message is sent back with the 500.
 */
using System;
using System.Net;
using System.Web.Http;
using Common.Configurator;
using Common.Internal;
using Contract.Common;

namespace Controller.BaseController
{
    /// <summary>
    /// Base of the feature controllers: the factory builds a command, the manager executes it, and
    /// the answer is its Result, or a 500 with its Error.
    /// </summary>
    public abstract class BaseAdvancedFeatureController<TFactory> : ApiController
    {
        protected readonly ITextLogger _logger;
        protected readonly IConfiguratorManager _manager;
        protected readonly ICommandFactory<TFactory> _factory;

        protected BaseAdvancedFeatureController(ITextLogger logger, IConfiguratorManager manager, ICommandFactory<TFactory> factory)
        {
            _logger = logger;
            _manager = manager;
            _factory = factory;
        }

        protected IHttpActionResult DoGetAll<TFeature, TResult>() where TFeature : IFeature
        {
            // The lambda defers the factory call into DoCommand's try block, so a null _factory is
            // answered with a 500 instead of escaping the action.
            return DoCommand(() => Required(_factory, "factory").GetAllCommand<TFeature, TResult>());
        }

        protected IHttpActionResult DoGetByDevice<TFeature, TResult>(Device device) where TFeature : IFeature
        {
            // The receiver is evaluated before the argument, so when both are null the message
            // names the factory, not the device.
            return DoCommand(() => Required(_factory, "factory").GetCommand<TFeature, TResult, Device>(Required(device, "device")));
        }

        protected IHttpActionResult DoPutByFeature<TFeature, TResult>(TFeature item) where TFeature : IFeature
        {
            return DoCommand(() => Required(_factory, "factory").PutCommand<TFeature, TResult, TFeature>(Required(item, "item")));
        }

        /// <summary>
        /// Throwing NullReferenceException on purpose sends the first catch in DoCommand a readable
        /// message, such as "item instance is null.".
        /// </summary>
        private static T Required<T>(T value, string name)
        {
            if (value == null)
                throw new NullReferenceException(string.Format("{0} instance is null.", name));
            return value;
        }

        /// <summary>
        /// A missing piece is answered 500 with the exception's message, any other exception with a
        /// bare 500; after the execution an empty Error counts as success.
        /// </summary>
        private IHttpActionResult DoCommand<TFeature, TResult>(Func<IConfiguratorCommand<TFeature, TResult>> create)
        {
            // The command is declared outside the try so that Error and Result can be read
            // afterwards; reaching the Error check means creation gave a command and execution did
            // not throw.
            IConfiguratorCommand<TFeature, TResult> command = null;

            try
            {
                command = create();

                if (command != null)
                    _manager.ExecuteCommand(command);
                else
                    throw new NullReferenceException("Failed to create IConfiguratorCommand interface.");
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
                return Ok(command.Result);

            _logger.Error(command.Error);
            return Content(HttpStatusCode.InternalServerError, command.Error);
        }
    }
}
