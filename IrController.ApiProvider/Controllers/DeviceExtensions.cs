/*
 * Gives each Device operation an async and a blocking convenience form that return only the
 * deserialized Body. The async form calls the matching WithHttpMessagesAsync method with no custom
 * headers and disposes the HttpOperationResponse once Body is taken. The blocking form waits on
 * the async one.
 */
using IrController.Model;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace IrController.ApiProvider.Controllers
{
    /// <summary>
    /// Extension methods for Device.
    /// </summary>
    public static class DeviceExtensions
    {
        public static DeviceModel GetDevice(this IDevice operations, int? id = default(int?))
        {
            // Blocks until the request finishes. It passes no token, so the call cannot be
            // cancelled, and a failure surfaces through GetResult as the original exception.
            return operations.GetDeviceAsync(id).GetAwaiter().GetResult();
        }

        public static async Task<DeviceModel> GetDeviceAsync(this IDevice operations, int? id = default(int?), CancellationToken cancellationToken = default(CancellationToken))
        {
            // ConfigureAwait(false) keeps the continuation off the caller's context, so the
            // blocking wrappers can wait without needing that context to be free.
            using (var _result = await operations.GetDeviceWithHttpMessagesAsync(id, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        public static IList<DeviceModel> GetDevices(this IDevice operations)
        {
            return operations.GetDevicesAsync().GetAwaiter().GetResult();
        }

        public static async Task<IList<DeviceModel>> GetDevicesAsync(this IDevice operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetDevicesWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
            {
                // The list is deserialized before the using block ends, so it stays valid after
                // the response is disposed. An empty reply gives null rather than an empty list.
                return _result.Body;
            }
        }

        public static IList<DeviceTemplateModel> GetDeviceTemplates(this IDevice operations)
        {
            return operations.GetDeviceTemplatesAsync().GetAwaiter().GetResult();
        }

        public static async Task<IList<DeviceTemplateModel>> GetDeviceTemplatesAsync(this IDevice operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetDeviceTemplatesWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        public static JsonReponse GetHttpRgbPushAccessory(this IDevice operations, string apiUrl = default(string), int? id = default(int?))
        {
            return operations.GetHttpRgbPushAccessoryAsync(apiUrl, id).GetAwaiter().GetResult();
        }

        public static async Task<JsonReponse> GetHttpRgbPushAccessoryAsync(this IDevice operations, string apiUrl = default(string), int? id = default(int?), CancellationToken cancellationToken = default(CancellationToken))
        {
            // The arguments keep the interface order, apiUrl then id, followed by null headers and
            // the token.
            using (var _result = await operations.GetHttpRgbPushAccessoryWithHttpMessagesAsync(apiUrl, id, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        public static bool? ManageDevice(this IDevice operations, DeviceModel body = default(DeviceModel))
        {
            return operations.ManageDeviceAsync(body).GetAwaiter().GetResult();
        }

        public static async Task<bool?> ManageDeviceAsync(this IDevice operations, DeviceModel body = default(DeviceModel), CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.ManageDeviceWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
            {
                // A null result can mean an empty reply rather than false, because Body is set
                // only when content is present.
                return _result.Body;
            }
        }

        public static string RemoveDevice(this IDevice operations, int? id = default(int?))
        {
            return operations.RemoveDeviceAsync(id).GetAwaiter().GetResult();
        }

        public static async Task<string> RemoveDeviceAsync(this IDevice operations, int? id = default(int?), CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.RemoveDeviceWithHttpMessagesAsync(id, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
    }
}
