extern alias Api;

using IrController.ApiProvider.Controllers;
using IrController.DbModel.Db;
using Microsoft.AspNetCore.Mvc.Testing;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

// The tests share one database file
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IrController.Tests
{
    /// <summary>
    /// Each test starts on a new SQLite file with the seed data; IrController.Api runs in-process on it.
    /// </summary>
    public abstract class IrControllerTest
    {
        /// <summary>
        /// The factory starts the API only when the first client is created. By then the static
        /// constructor has set the SQLite variable, even though this initializer runs before that
        /// constructor's body.
        /// </summary>
        private static readonly WebApplicationFactory<Api::Program> Server = new WebApplicationFactory<Api::Program>();

        static IrControllerTest()
        {
            // One fixed file in the temp folder is shared by all tests, which is why test
            // parallelization is turned off above.
            Environment.SetEnvironmentVariable("IRCONTROLLER_SQLITE", "Data Source=" + Path.Combine(Path.GetTempPath(), "ircontroller-tests.db"));
        }

        protected IrControllerTest()
        {
            using (var context = CreateContext())
            {
                // Deleting first is what restores the seed data: EnsureCreated does nothing on a
                // database that already exists.
                context.Database.EnsureDeleted();
                context.Database.EnsureCreated();
            }
        }

        protected static IrControllerContext CreateContext() => new IrControllerContextFactory().CreateDbContext(null);

        protected static HttpClient CreateHttpClient() => Server.CreateClient();

        protected static IrControllerApi CreateClient() => new IrControllerApi(Server.CreateDefaultClient(new ThreadPoolHandler()), true);

        /// <summary>
        /// The pages call the client synchronously on the renderer's thread; the in-process server
        /// must not go on on that thread, as a server over the network doesn't.
        /// </summary>
        private class ThreadPoolHandler : DelegatingHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // Task.Run moves the in-process server's work off the caller's context, so a
                // synchronous call from a page's renderer thread cannot deadlock waiting on
                // itself.
                return Task.Run(() => base.SendAsync(request, cancellationToken));
            }
        }

        /// <summary>
        /// Gives the seeded Arduino the address of a listener on 127.0.0.1; the task ends with the path and query of the first request it gets.
        /// </summary>
        protected static async Task<string> ListenAsArduino()
        {
            // Port 0 makes the system pick a free port; the TCP listener is stopped again so
            // HttpListener can bind that same port.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            var address = "127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://" + address + "/");
            listener.Start();
            using (var context = CreateContext())
            {
                // Ip holds host:port without a scheme, as it does for the seeded Arduinos.
                context.Arduinos.Single(x => x.Id == 1).Ip = address;
                context.SaveChanges();
            }
            try
            {
                // After 10 seconds WaitAsync throws a TimeoutException, so a request that never
                // arrives fails the test instead of hanging it.
                var request = await listener.GetContextAsync().WaitAsync(TimeSpan.FromSeconds(10));
                // Closing without setting a status sends an empty 200 to the API.
                request.Response.Close();
                return request.Request.Url.PathAndQuery;
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
