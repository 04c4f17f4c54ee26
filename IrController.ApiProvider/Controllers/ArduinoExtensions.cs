/*
 * Wraps each Arduino operation in two convenience calls that return only the deserialized body.
 * The async form sends no custom headers, awaits the HttpOperationResponse and disposes it before
 * returning Body. The blocking form waits on the async one. Errors from SendAsync, such as
 * HttpOperationException for a non-success status, pass through both forms unchanged.
 */
using IrController.Model;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace IrController.ApiProvider.Controllers
{
    /// <summary>
    /// Extension methods for Arduino.
    /// </summary>
    public static class ArduinoExtensions
    {
        public static ArduinoModel GetArduino(this IArduino operations, int? id = default(int?))
        {
            // GetAwaiter().GetResult() blocks the calling thread and rethrows the original
            // exception rather than an AggregateException. The ConfigureAwait(false) calls on the
            // async path keep its continuations off the caller's synchronization context, which
            // this blocking wait depends on.
            return operations.GetArduinoAsync(id).GetAwaiter().GetResult();
        }

        public static async Task<ArduinoModel> GetArduinoAsync(this IArduino operations, int? id = default(int?), CancellationToken cancellationToken = default(CancellationToken))
        {
            // Disposing the response wrapper releases its request and response messages. Body is
            // already deserialized at that point, so the returned object stays usable afterwards.
            using (var _result = await operations.GetArduinoWithHttpMessagesAsync(id, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        public static IList<ArduinoModel> GetArduinos(this IArduino operations)
        {
            return operations.GetArduinosAsync().GetAwaiter().GetResult();
        }

        public static async Task<IList<ArduinoModel>> GetArduinosAsync(this IArduino operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetArduinosWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        public static IList<ArduinoSimple> GetSimpleArduinos(this IArduino operations)
        {
            return operations.GetSimpleArduinosAsync().GetAwaiter().GetResult();
        }

        public static async Task<IList<ArduinoSimple>> GetSimpleArduinosAsync(this IArduino operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.GetSimpleArduinosWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        public static bool? ManageArduino(this IArduino operations, ArduinoModel body = default(ArduinoModel))
        {
            return operations.ManageArduinoAsync(body).GetAwaiter().GetResult();
        }

        public static async Task<bool?> ManageArduinoAsync(this IArduino operations, ArduinoModel body = default(ArduinoModel), CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.ManageArduinoWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
            {
                // Body stays null when the server answers with empty content, so a null result
                // does not by itself mean false.
                return _result.Body;
            }
        }

        public static string RemoveArduino(this IArduino operations, int? id = default(int?))
        {
            return operations.RemoveArduinoAsync(id).GetAwaiter().GetResult();
        }

        public static async Task<string> RemoveArduinoAsync(this IArduino operations, int? id = default(int?), CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.RemoveArduinoWithHttpMessagesAsync(id, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
    }
}
