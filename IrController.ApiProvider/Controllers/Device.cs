/*
 * Declares the Device operation group and implements its six calls as single requests through
 * IrControllerApi.SendAsync. Reads take optional query values, ManageDevice posts a DeviceModel as
 * JSON, and RemoveDevice issues a DELETE. Each call returns the full HttpOperationResponse, so
 * status and headers stay available alongside Body.
 */
using IrController.Model;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace IrController.ApiProvider.Controllers
{
    public partial interface IDevice
    {
        /// <summary>
        /// DeviceExtensions works against this interface, so its convenience methods run on any
        /// IDevice implementation, including a substitute in tests.
        /// </summary>
        Task<HttpOperationResponse<DeviceModel>> GetDeviceWithHttpMessagesAsync(int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<IList<DeviceModel>>> GetDevicesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<IList<DeviceTemplateModel>>> GetDeviceTemplatesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<JsonReponse>> GetHttpRgbPushAccessoryWithHttpMessagesAsync(string apiUrl = default(string), int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<bool?>> ManageDeviceWithHttpMessagesAsync(DeviceModel body = default(DeviceModel), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<string>> RemoveDeviceWithHttpMessagesAsync(int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
    }

    public partial class Device : IServiceOperations<IrControllerApi>, IDevice
    {
        /// <summary>
        /// One instance per client is created by IrControllerApi.Initialize. Nothing here caches
        /// results, so each call reaches the server.
        /// </summary>
        public Device(IrControllerApi client)
        {
            Client = client;
        }

        public IrControllerApi Client { get; private set; }

        public Task<HttpOperationResponse<DeviceModel>> GetDeviceWithHttpMessagesAsync(int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A null id is left out of the query, while id 4 gives api/Device/GetDevice?id=4.
            return Client.SendAsync<DeviceModel>(HttpMethod.Get, "api/Device/GetDevice", new { id }, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<IList<DeviceModel>>> GetDevicesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Client.SendAsync<IList<DeviceModel>>(HttpMethod.Get, "api/Device/GetDevices", null, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<IList<DeviceTemplateModel>>> GetDeviceTemplatesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Client.SendAsync<IList<DeviceTemplateModel>>(HttpMethod.Get, "api/Device/GetDeviceTemplates", null, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<JsonReponse>> GetHttpRgbPushAccessoryWithHttpMessagesAsync(string apiUrl = default(string), int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Client.SendAsync<JsonReponse>(HttpMethod.Get, "api/Device/GetHttpRgbPushAccessory", new { apiUrl, id }, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<bool?>> ManageDeviceWithHttpMessagesAsync(DeviceModel body = default(DeviceModel), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A null body sends a POST without content. Otherwise the DeviceModel is serialized
            // with SafeJsonConvert as UTF-8.
            return Client.SendAsync<bool?>(HttpMethod.Post, "api/Device/ManageDevice", null, body, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<string>> RemoveDeviceWithHttpMessagesAsync(int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Returns the reply parsed as a JSON string. A non-success status throws
            // HttpOperationException instead, carrying the response text.
            return Client.SendAsync<string>(HttpMethod.Delete, "api/Device/RemoveDevice", new { id }, null, customHeaders, cancellationToken);
        }
    }
}
