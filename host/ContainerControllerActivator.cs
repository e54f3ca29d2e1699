/*
 * Plugs SimpleInjector into Web API. For each request, Web API calls Create with the controller
 * type it selected, and the container builds that controller with its dependencies.
 */
using System;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;
using SimpleInjector;

namespace Host
{
    /// <summary>
    /// Lets the container create the controllers that Web API selects.
    /// </summary>
    public class ContainerControllerActivator : IHttpControllerActivator
    {
        private readonly Container _container;

        public ContainerControllerActivator(Container container)
        {
            _container = container;
        }

        public IHttpController Create(HttpRequestMessage request, HttpControllerDescriptor controllerDescriptor, Type controllerType)
        {
            return (IHttpController)_container.GetInstance(controllerType);
        }
    }
}
