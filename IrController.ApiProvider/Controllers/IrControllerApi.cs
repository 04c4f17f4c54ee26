/*
 * Defines the client that every operation group shares and the single method that performs their
 * HTTP round trips. Construction records the base address and creates the Arduino, Code, Device
 * and User groups, each holding a reference back to this client. Each group call ends in
 * SendAsync. SendAsync builds the URL, attaches headers, body and credentials, and sends through
 * the base ServiceClient's HttpClient. It turns a failed status or unreadable JSON into an
 * exception.
 */
using Microsoft.Rest;
using Microsoft.Rest.Serialization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace IrController.ApiProvider.Controllers
{
    public interface IIrControllerApi : IDisposable
    {
        Uri BaseUri { get; set; }
        ServiceClientCredentials Credentials { get; set; }
        IArduino Arduino { get; }
        ICode Code { get; }
        IDevice Device { get; }
        IUser User { get; }
    }

    public partial class IrControllerApi : ServiceClient<IrControllerApi>, IIrControllerApi
    {
        public Uri BaseUri { get; set; }
        public ServiceClientCredentials Credentials { get; set; }
        public virtual IArduino Arduino { get; private set; }
        public virtual ICode Code { get; private set; }
        public virtual IDevice Device { get; private set; }
        public virtual IUser User { get; private set; }

        public IrControllerApi(Uri baseUri, params DelegatingHandler[] handlers) : base(handlers)
        {
            BaseUri = baseUri;
            Initialize();
        }

        public IrControllerApi(HttpClient httpClient, bool disposeHttpClient) : base(httpClient, disposeHttpClient)
        {
            // The base comes from the HttpClient's BaseAddress, so that address has to be set
            // before any request is made.
            BaseUri = httpClient.BaseAddress;
            Initialize();
        }

        private void Initialize()
        {
            // All four groups share this instance, so Credentials or BaseUri set later apply to
            // every group on its next call.
            Arduino = new Arduino(this);
            Code = new Code(this);
            Device = new Device(this);
            User = new User(this);
        }

        /// <summary>
        /// The HTTP round trip of every operation: query from the properties of <paramref name="query"/>,
        /// body as JSON, credentials applied, and the answer read as JSON.
        /// </summary>
        internal async Task<HttpOperationResponse<T>> SendAsync<T>(HttpMethod method, string path, object query, object body, Dictionary<string, List<string>> customHeaders, CancellationToken cancellationToken)
        {
            // Reflection reads the anonymous object, skips null properties, and formats the rest
            // with the invariant culture before escaping them. new { id = 5 } gives id=5. An
            // all-null object gives an empty sequence, not null, so the URL still gets a bare '?'.
            var parameters = query?.GetType().GetProperties().Where(p => p.GetValue(query) != null)
                .Select(p => p.Name + "=" + Uri.EscapeDataString(Convert.ToString(p.GetValue(query), CultureInfo.InvariantCulture)));
            var url = new Uri(BaseUri, path + (parameters == null ? "" : "?" + string.Join("&", parameters)));
            var request = new HttpRequestMessage(method, url);
            if (customHeaders != null)
            {
                foreach (var header in customHeaders)
                {
                    // Each key is added with all of its values, skipping format validation.
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            if (body != null)
            {
                request.Content = new StringContent(SafeJsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            }
            if (Credentials != null)
            {
                // Credentials run after headers and body are set, so a signing or token step sees
                // the finished request.
                cancellationToken.ThrowIfCancellationRequested();
                await Credentials.ProcessHttpRequestAsync(request, cancellationToken).ConfigureAwait(false);
            }
            var response = await HttpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
            // The content is read before the status check, so a failure exception can carry the
            // server's text.
            string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                var ex = new HttpOperationException(string.Format("Operation returned an invalid status code '{0}'", response.StatusCode));
                ex.Request = new HttpRequestMessageWrapper(request, null);
                ex.Response = new HttpResponseMessageWrapper(response, content);
                request.Dispose();
                response.Dispose();
                // Request and response are disposed before the throw. The exception's wrappers
                // keep the status and the response text for the caller.
                throw ex;
            }
            var result = new HttpOperationResponse<T> { Request = request, Response = response };
            // Empty content leaves Body at default(T), so bool? and reference results come back
            // null. On success the caller owns the request and response, and they are released
            // when the returned object is disposed.
            if (!string.IsNullOrEmpty(content))
            {
                try
                {
                    result.Body = SafeJsonConvert.DeserializeObject<T>(content);
                }
                catch (Newtonsoft.Json.JsonException)
                {
                    request.Dispose();
                    response.Dispose();
                    throw;
                }
            }
            return result;
        }
    }
}
