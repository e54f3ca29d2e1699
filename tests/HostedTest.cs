/*
 * Gives each test an HttpClient whose handler is an HttpServer built from Host.Program.Build, so
 * requests go through the host's Web API pipeline in memory, with no socket. xUnit makes a new
 * instance for each test, so every test builds its own Container and server.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web.Http;
using SimpleInjector;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Sends requests through the configuration that the host builds, in memory.
    /// </summary>
    public abstract class HostedTest : IDisposable
    {
        protected readonly Container Container = new Container();
        private readonly HttpClient _client;

        protected HostedTest()
        {
            _client = new HttpClient(new HttpServer(Host.Program.Build(Container))) { BaseAddress = new Uri("http://localhost/api/") };
        }

        protected Task<HttpResponseMessage> Send(HttpMethod method, string url, string json = null)
        {
            HttpRequestMessage request = new HttpRequestMessage(method, url);
            if (json != null)
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            return _client.SendAsync(request);
        }

        protected async Task<T> Answer<T>(HttpMethod method, string url, string json = null, HttpStatusCode status = HttpStatusCode.OK)
        {
            using (HttpResponseMessage response = await Send(method, url, json))
            {
                // The status is checked before the body is read, so a test expecting a 500 can
                // still read the error body as T.
                Assert.Equal(status, response.StatusCode);
                return await response.Content.ReadAsAsync<T>();
            }
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
