using Microsoft.Rest;
using IrController.ApiProvider.Controllers;
using IrController.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace IrController.ApiProvider.Controllers
{
    /// <summary>
    /// Extension methods for Code.
    /// </summary>
    public static class CodeExtensions
    {
            /// <summary>
            /// Write command
            /// </summary>
            /// <remarks>
            /// returns true on success
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='com'>
            /// </param>
            /// <param name='add'>
            /// </param>
            /// <param name='irp'>
            /// </param>
            public static bool? WriteCommand(this ICode operations, string com = default(string), string add = default(string), string irp = default(string))
            {
                // Blocks the calling thread until the request finishes. GetAwaiter().GetResult()
                // rethrows the original exception rather than wrapping it in an
                // AggregateException, so callers catch the same types as with WriteCommandAsync.
                // No token is accepted here, so this call cannot be cancelled.
                return operations.WriteCommandAsync(com, add, irp).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Write command
            /// </summary>
            /// <remarks>
            /// returns true on success
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='com'>
            /// </param>
            /// <param name='add'>
            /// </param>
            /// <param name='irp'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<bool?> WriteCommandAsync(this ICode operations, string com = default(string), string add = default(string), string irp = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // ConfigureAwait(false) lets this continuation run without the captured
                // synchronization context. The blocking overloads depend on that, so that waiting
                // here from a context-bound thread does not stall on this await. Passing null for
                // the custom headers adds no extra headers to the request.
                using (var _result = await operations.WriteCommandWithHttpMessagesAsync(com, add, irp, null, cancellationToken).ConfigureAwait(false))
                {
                    // The return expression is evaluated before the using block disposes the
                    // response, so Body is read while the response object is still live. Disposal
                    // runs on every exit from the block.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Send ir command
            /// </summary>
            /// <remarks>
            /// If no codeId returns false.
            /// Returns true on success.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='codeId'>
            /// </param>
            public static bool? SendCommand(this ICode operations, int? codeId = default(int?))
            {
                // A null codeId is passed on unchanged, with no check in this wrapper.
                return operations.SendCommandAsync(codeId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Send ir command
            /// </summary>
            /// <remarks>
            /// If no codeId returns false.
            /// Returns true on success.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='codeId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<bool?> SendCommandAsync(this ICode operations, int? codeId = default(int?), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The remark says a missing codeId gives false. Nothing here checks codeId; the
                // result comes from the operation and is relayed as is.
                using (var _result = await operations.SendCommandWithHttpMessagesAsync(codeId, null, cancellationToken).ConfigureAwait(false))
                {
                    // Body is bool?, so callers have three outcomes to handle: true, false and
                    // null.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get code by device
            /// </summary>
            /// <remarks>
            /// Returns codes as list.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='deviceId'>
            /// </param>
            public static IList<CodeModel> GetCoddesByDevice(this ICode operations, int? deviceId = default(int?))
            {
                // The list is returned exactly as received. A null deviceId is forwarded without a
                // check.
                return operations.GetCoddesByDeviceAsync(deviceId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get code by device
            /// </summary>
            /// <remarks>
            /// Returns codes as list.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='deviceId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<CodeModel>> GetCoddesByDeviceAsync(this ICode operations, int? deviceId = default(int?), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The token goes through to the operation, so a caller can abort the request while
                // it is in flight.
                using (var _result = await operations.GetCoddesByDeviceWithHttpMessagesAsync(deviceId, null, cancellationToken).ConfigureAwait(false))
                {
                    // Nothing here turns a null Body into an empty list, so callers must check for
                    // null before iterating.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get new code
            /// </summary>
            /// <remarks>
            /// Returns true if repeat
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='irProtocol'>
            /// </param>
            /// <param name='sAddress'>
            /// </param>
            /// <param name='irCommand'>
            /// </param>
            public static bool? GetNewCode(this ICode operations, string irProtocol = default(string), string sAddress = default(string), string irCommand = default(string))
            {
                // All three arguments are strings passed by position. Swapping irProtocol,
                // sAddress and irCommand still compiles but sends the wrong values.
                return operations.GetNewCodeAsync(irProtocol, sAddress, irCommand).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get new code
            /// </summary>
            /// <remarks>
            /// Returns true if repeat
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='irProtocol'>
            /// </param>
            /// <param name='sAddress'>
            /// </param>
            /// <param name='irCommand'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<bool?> GetNewCodeAsync(this ICode operations, string irProtocol = default(string), string sAddress = default(string), string irCommand = default(string), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The argument order must stay irProtocol, sAddress, irCommand to match the
                // operation's positional parameters.
                using (var _result = await operations.GetNewCodeWithHttpMessagesAsync(irProtocol, sAddress, irCommand, null, cancellationToken).ConfigureAwait(false))
                {
                    // Per the remark, true here means the code is a repeat. It is not a success
                    // flag, unlike the result of WriteCommand or SendCommand.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Register new code of known device
            /// </summary>
            /// <remarks>
            /// Returns true if not exists
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// code to manage
            /// </param>
            public static bool? ManageCode(this ICode operations, CodeModel body = default(CodeModel))
            {
                // body defaults to null and is forwarded without validation.
                return operations.ManageCodeAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Register new code of known device
            /// </summary>
            /// <remarks>
            /// Returns true if not exists
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// code to manage
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<bool?> ManageCodeAsync(this ICode operations, CodeModel body = default(CodeModel), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The same CodeModel instance is handed to the operation. This wrapper does not
                // copy it.
                using (var _result = await operations.ManageCodeWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    // Per the remark, true means the code did not exist before the call.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get all codes
            /// </summary>
            /// <remarks>
            /// Returns codes as list.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static IList<CodeModel> GetAllCodes(this ICode operations)
            {
                // There are no filter arguments, so the whole collection comes back in one
                // blocking call.
                return operations.GetAllCodesAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get all codes
            /// </summary>
            /// <remarks>
            /// Returns codes as list.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<CodeModel>> GetAllCodesAsync(this ICode operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Only a token is passed through, and only the async overload accepts one.
                using (var _result = await operations.GetAllCodesWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    // Callers must allow for a null Body as well as an empty list.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get device code by id
            /// </summary>
            /// <remarks>
            /// Returns code
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// </param>
            public static CodeModel GetCode(this ICode operations, int? id = default(int?))
            {
                // A null id is forwarded as is. Whatever the operation does with it decides the
                // result.
                return operations.GetCodeAsync(id).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get device code by id
            /// </summary>
            /// <remarks>
            /// Returns code
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<CodeModel> GetCodeAsync(this ICode operations, int? id = default(int?), CancellationToken cancellationToken = default(CancellationToken))
            {
                // Besides the id, only the token and null custom headers go to the operation.
                using (var _result = await operations.GetCodeWithHttpMessagesAsync(id, null, cancellationToken).ConfigureAwait(false))
                {
                    // The return type is a reference type, so callers must allow for a null Body.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Remove code
            /// </summary>
            /// <remarks>
            /// Removes and return removed code
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// code id
            /// </param>
            public static string RemoveCode(this ICode operations, int? id = default(int?))
            {
                // The result is a string, not a CodeModel. Callers that need the removed code as
                // an object must parse it themselves.
                return operations.RemoveCodeAsync(id).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Remove code
            /// </summary>
            /// <remarks>
            /// Removes and return removed code
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// code id
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> RemoveCodeAsync(this ICode operations, int? id = default(int?), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The remark says the removed code is returned, so the call both deletes and
                // reports. Repeating it with the same id is not shown to return the same value.
                using (var _result = await operations.RemoveCodeWithHttpMessagesAsync(id, null, cancellationToken).ConfigureAwait(false))
                {
                    // The string is returned exactly as received, with no trimming or parsing.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get a functions by device
            /// </summary>
            /// <remarks>
            /// Returns code functions as list.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='deviceId'>
            /// </param>
            public static IList<DeviceFunctionModel> GetDeviceFunctions(this ICode operations, int? deviceId = default(int?))
            {
                // A null deviceId is forwarded unchanged. The item type here is
                // DeviceFunctionModel, not CodeModel.
                return operations.GetDeviceFunctionsAsync(deviceId).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get a functions by device
            /// </summary>
            /// <remarks>
            /// Returns code functions as list.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='deviceId'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<DeviceFunctionModel>> GetDeviceFunctionsAsync(this ICode operations, int? deviceId = default(int?), CancellationToken cancellationToken = default(CancellationToken))
            {
                // This goes to a separate operation from GetCoddesByDevice, even though both take
                // a deviceId.
                using (var _result = await operations.GetDeviceFunctionsWithHttpMessagesAsync(deviceId, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Register new code
            /// </summary>
            /// <remarks>
            /// Returns true if not exists
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Known device
            /// </param>
            public static bool? ManageMissingCode(this ICode operations, CodeModel body = default(CodeModel))
            {
                // Mirrors ManageCode but calls a different operation, so the two are not
                // interchangeable even though both take a CodeModel.
                return operations.ManageMissingCodeAsync(body).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Register new code
            /// </summary>
            /// <remarks>
            /// Returns true if not exists
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='body'>
            /// Known device
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<bool?> ManageMissingCodeAsync(this ICode operations, CodeModel body = default(CodeModel), CancellationToken cancellationToken = default(CancellationToken))
            {
                // body is forwarded without a null check. Per the remark, true means the code was
                // not already present.
                using (var _result = await operations.ManageMissingCodeWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get all missing codes
            /// </summary>
            /// <remarks>
            /// Returns codes as list.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            public static IList<CodeModel> GetAllMissingCodes(this ICode operations)
            {
                // A blocking call with no token, so it cannot be cancelled once started.
                return operations.GetAllMissingCodesAsync().GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get all missing codes
            /// </summary>
            /// <remarks>
            /// Returns codes as list.
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<IList<CodeModel>> GetAllMissingCodesAsync(this ICode operations, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The result covers only codes from the missing-code operations, not those
                // returned by GetAllCodes.
                using (var _result = await operations.GetAllMissingCodesWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Get missing code by id
            /// </summary>
            /// <remarks>
            /// Returns code
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// </param>
            public static CodeModel GetMissingCode(this ICode operations, int? id = default(int?))
            {
                // Ids here are passed to the missing-code operation, so the same number may refer
                // to a different record than it does in GetCode.
                return operations.GetMissingCodeAsync(id).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Get missing code by id
            /// </summary>
            /// <remarks>
            /// Returns code
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<CodeModel> GetMissingCodeAsync(this ICode operations, int? id = default(int?), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The id is forwarded without a range or null check.
                using (var _result = await operations.GetMissingCodeWithHttpMessagesAsync(id, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }

            /// <summary>
            /// Remove missing code
            /// </summary>
            /// <remarks>
            /// Removes and return removed codeId
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// missing code id
            /// </param>
            public static string RemoveMissingCode(this ICode operations, int? id = default(int?))
            {
                // Per the remark, this returns the removed id as a string, not a CodeModel. That
                // differs from RemoveCode, whose remark describes the removed code.
                return operations.RemoveMissingCodeAsync(id).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Remove missing code
            /// </summary>
            /// <remarks>
            /// Removes and return removed codeId
            /// </remarks>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='id'>
            /// missing code id
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> RemoveMissingCodeAsync(this ICode operations, int? id = default(int?), CancellationToken cancellationToken = default(CancellationToken))
            {
                // The token is passed through, so a cancelled call ends here with an exception
                // rather than returning a value.
                using (var _result = await operations.RemoveMissingCodeWithHttpMessagesAsync(id, null, cancellationToken).ConfigureAwait(false))
                {
                    return _result.Body;
                }
            }
    }
}
