/*
 * Declares the Arduino operation group and implements each of its five calls as one request
 * through the shared IrControllerApi.SendAsync. Each method fixes the HTTP verb and path. Scalar
 * arguments go into an anonymous object that SendAsync turns into query parameters, and a model
 * goes out as the JSON body. Every method returns the whole HttpOperationResponse, so callers can
 * read status and headers as well as the deserialized Body, and custom headers and the
 * cancellation token are passed on unchanged.
 */
using IrController.Model;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace IrController.ApiProvider.Controllers
{
    public partial interface IArduino
    {
        Task<HttpOperationResponse<ArduinoModel>> GetArduinoWithHttpMessagesAsync(int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<IList<ArduinoModel>>> GetArduinosWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<IList<ArduinoSimple>>> GetSimpleArduinosWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<bool?>> ManageArduinoWithHttpMessagesAsync(ArduinoModel body = default(ArduinoModel), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<string>> RemoveArduinoWithHttpMessagesAsync(int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
    }

    public partial class Arduino : IServiceOperations<IrControllerApi>, IArduino
    {
        /// <summary>
        /// IrControllerApi.Initialize creates one instance per client. Every call here therefore
        /// uses that client's BaseUri, Credentials and HttpClient as they stand at call time.
        /// </summary>
        public Arduino(IrControllerApi client)
        {
            Client = client;
        }

        public IrControllerApi Client { get; private set; }

        public Task<HttpOperationResponse<ArduinoModel>> GetArduinoWithHttpMessagesAsync(int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A null id is left out of the query, while id 5 gives api/Arduino/GetArduino?id=5.
            // The anonymous property name becomes the query key, so renaming the parameter changes
            // what the server receives.
            return Client.SendAsync<ArduinoModel>(HttpMethod.Get, "api/Arduino/GetArduino", new { id }, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<IList<ArduinoModel>>> GetArduinosWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Client.SendAsync<IList<ArduinoModel>>(HttpMethod.Get, "api/Arduino/GetArduinos", null, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<IList<ArduinoSimple>>> GetSimpleArduinosWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Client.SendAsync<IList<ArduinoSimple>>(HttpMethod.Get, "api/Arduino/GetSimpleArduinos", null, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<bool?>> ManageArduinoWithHttpMessagesAsync(ArduinoModel body = default(ArduinoModel), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The model is sent as a UTF-8 JSON body. With a null body the POST carries no content
            // at all.
            return Client.SendAsync<bool?>(HttpMethod.Post, "api/Arduino/ManageArduino", null, body, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<string>> RemoveArduinoWithHttpMessagesAsync(int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Client.SendAsync<string>(HttpMethod.Delete, "api/Arduino/RemoveArduino", new { id }, null, customHeaders, cancellationToken);
        }
    }
}
