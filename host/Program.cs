/*
 * Runs the service as a console host. Main builds the Web API configuration through Build, wraps
 * it in an HttpServer, and hands each request that an HttpListener receives to it through Serve,
 * one request at a time. Build wires the simulated bridge, lighting and devices into the container
 * and registers the three controllers so that the activator can create them. Serve copies the
 * listener's request into an HttpRequestMessage, waits for the answer, and writes back its status,
 * content type and body.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Web.Http;
using System.Web.Http.Dispatcher;
using Common.ChromaSDKLib;
using Common.Configurator;
using Common.DeviceDetection;
using Common.Internal;
using Common.LightingLib;
using Common.PhilipsHue;
using Controller.EnableChromaEffectsLib;
using Controller.PhilipsHue;
using Controller.SensorCalibrationV2Lib;
using SimpleInjector;
using SimpleInjector.Diagnostics;
using Stubs;

namespace Host
{
    /// <summary>
    /// Does the part of the program that loads the controllers: builds the container and serves the
    /// Web API over HTTP on this machine.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The first argument replaces the default prefix; HttpListener rejects a prefix that
            // does not end with a slash, as the default does.
            string url = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";

            using (HttpMessageInvoker invoker = new HttpMessageInvoker(new HttpServer(Build(new Container()))))
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                Console.WriteLine("Listening on " + url);

                // Requests are served one after another on this thread. The loop never exits on
                // its own, so the using blocks dispose the listener and invoker only when
                // GetContext or Serve throws.
                while (true)
                    Serve(invoker, listener.GetContext());
            }
        }

        /// <summary>
        /// Registers the host's services, the controller packages and the controllers, and answers
        /// the configuration whose controllers the container creates.
        /// </summary>
        public static HttpConfiguration Build(Container container)
        {
            ConsoleTextLogger logger = new ConsoleTextLogger();
            // One bridge object is registered under all three Hue interfaces, and one lighting
            // object under both lighting interfaces. Detection, manager and storage therefore
            // share the same pairing state.
            SimulatedPhilipsHueBridge bridge = new SimulatedPhilipsHueBridge(logger);
            SimulatedLighting lighting = new SimulatedLighting(logger);

            container.RegisterInstance<ITextLogger>(logger);
            container.RegisterInstance<IPhilipsHueDeviceDetection>(bridge);
            container.RegisterInstance<IPhilipsHueManager>(bridge);
            container.RegisterInstance<IPhilipsHueStorage>(bridge);
            container.RegisterInstance<IChromaLightingManager>(lighting);
            container.RegisterInstance<IGeneralChromaLighting>(lighting);
            // The manager gets a single configurator, SimulatedDevices, which resolves both
            // features for the devices with handles 1 and 2.
            container.RegisterInstance<IConfiguratorManager>(new ConfiguratorManager(new SimulatedDevices()));
            container.RegisterInstance<IFeatureManager>(new FeatureManager());
            container.RegisterInstance<IThreadSafeList<ConnectedDevice>>(new ThreadSafeList<ConnectedDevice>());

            new SensorCalibrationV2ControllerPackage().RegisterServices(container);
            new EnableChromaEffectsControllerPackage().RegisterServices(container);

            foreach (Type controller in new[] { typeof(PhilipsHueController), typeof(SensorCalibrationV2Controller), typeof(EnableChromaEffectsController) })
            {
                // ApiController is disposable, which SimpleInjector's diagnostics report for a
                // transient registration; the suppression records that Web API disposes each
                // per-request instance itself.
                Registration registration = Lifestyle.Transient.CreateRegistration(controller, container);
                registration.SuppressDiagnosticWarning(DiagnosticType.DisposableTransientComponent, "Web API disposes its controllers.");
                container.AddRegistration(controller, registration);
            }

            HttpConfiguration configuration = new HttpConfiguration();
            // The action comes from the path, so api/PhilipsHue/X selects PhilipsHueController and
            // its action named X.
            configuration.Routes.MapHttpRoute("api", "api/{controller}/{action}");
            configuration.Services.Replace(typeof(IHttpControllerActivator), new ContainerControllerActivator(container));
            return configuration;
        }

        private static void Serve(HttpMessageInvoker invoker, HttpListenerContext context)
        {
            // The listener answers 411 by itself to a PUT or POST without Content-Length, yet still
            // hands it on; such a request is left to that answer.
            if (!context.Request.HasEntityBody && context.Request.Headers["Content-Length"] == null &&
                (context.Request.HttpMethod == "PUT" || context.Request.HttpMethod == "POST"))
                return;

            HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(context.Request.HttpMethod), context.Request.Url);

            if (context.Request.HasEntityBody)
            {
                // Web API reads this stream when it binds the action's parameters. Content-Type is
                // added without validation, so a value the typed headers would reject is still
                // passed on.
                request.Content = new StreamContent(context.Request.InputStream);
                if (context.Request.ContentType != null)
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", context.Request.ContentType);
            }

            // Result blocks this thread until the pipeline answers; a failure inside it arrives
            // wrapped in an AggregateException.
            using (HttpResponseMessage response = invoker.SendAsync(request, CancellationToken.None).Result)
            {
                context.Response.StatusCode = (int)response.StatusCode;

                if (response.Content != null)
                {
                    byte[] body = response.Content.ReadAsByteArrayAsync().Result;
                    context.Response.ContentType = response.Content.Headers.ContentType?.ToString();
                    // The length is set before the first write, as HttpListener requires once
                    // output starts, so the body is sent with a fixed length rather than chunked.
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
            }

            // Close sends the response and ends the context. When there is no content, the client
            // receives the status code with an empty body.
            context.Response.Close();
        }
    }
}
