/*
 * Declares the Code operation group and implements thirteen calls, each one request through
 * IrControllerApi.SendAsync with a fixed verb and path. Scalar arguments travel as query
 * parameters built from anonymous objects, and models travel as JSON bodies. The typed answer
 * comes back as the Body of an HttpOperationResponse. The calls cover sending commands, reading
 * and writing stored codes, and a per-device function list, plus a set of missing-code endpoints
 * that mirror the code ones with the same shapes.
 */
using IrController.Model;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace IrController.ApiProvider.Controllers
{
    public partial interface ICode
    {
        /// <summary>
        /// The three strings become the query keys com, add and irp. A null string is left out,
        /// while an empty string is still sent, as a key with an empty value.
        /// </summary>
        Task<HttpOperationResponse<bool?>> WriteCommandWithHttpMessagesAsync(string com = default(string), string add = default(string), string irp = default(string), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<bool?>> SendCommandWithHttpMessagesAsync(int? codeId = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<IList<CodeModel>>> GetCoddesByDeviceWithHttpMessagesAsync(int? deviceId = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<bool?>> GetNewCodeWithHttpMessagesAsync(string irProtocol = default(string), string sAddress = default(string), string irCommand = default(string), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<bool?>> ManageCodeWithHttpMessagesAsync(CodeModel body = default(CodeModel), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<IList<CodeModel>>> GetAllCodesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<CodeModel>> GetCodeWithHttpMessagesAsync(int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<string>> RemoveCodeWithHttpMessagesAsync(int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<IList<DeviceFunctionModel>>> GetDeviceFunctionsWithHttpMessagesAsync(int? deviceId = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<bool?>> ManageMissingCodeWithHttpMessagesAsync(CodeModel body = default(CodeModel), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<IList<CodeModel>>> GetAllMissingCodesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<CodeModel>> GetMissingCodeWithHttpMessagesAsync(int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<string>> RemoveMissingCodeWithHttpMessagesAsync(int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
    }

    public partial class Code : IServiceOperations<IrControllerApi>, ICode
    {
        /// <summary>
        /// Holds the client built by IrControllerApi.Initialize. BaseUri and Credentials are read
        /// from it on each request, so later changes to them apply here too.
        /// </summary>
        public Code(IrControllerApi client)
        {
            Client = client;
        }

        public IrControllerApi Client { get; private set; }

        public Task<HttpOperationResponse<bool?>> WriteCommandWithHttpMessagesAsync(string com = default(string), string add = default(string), string irp = default(string), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Each string is escaped with Uri.EscapeDataString, so a value of 'a b' is sent as
            // a%20b. With inputs x, y and z the request is
            // api/Code/WriteCommand?com=x&add=y&irp=z.
            return Client.SendAsync<bool?>(HttpMethod.Get, "api/Code/WriteCommand", new { com, add, irp }, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<bool?>> SendCommandWithHttpMessagesAsync(int? codeId = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Takes only an identifier, where WriteCommand takes three strings. For example,
            // codeId 7 gives api/Code/SendCommand?codeId=7.
            return Client.SendAsync<bool?>(HttpMethod.Get, "api/Code/SendCommand", new { codeId }, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<IList<CodeModel>>> GetCoddesByDeviceWithHttpMessagesAsync(int? deviceId = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The path keeps the spelling GetCoddesByDevice and must match the server route
            // exactly. For example, deviceId 3 gives ?deviceId=3.
            return Client.SendAsync<IList<CodeModel>>(HttpMethod.Get, "api/Code/GetCoddesByDevice", new { deviceId }, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<bool?>> GetNewCodeWithHttpMessagesAsync(string irProtocol = default(string), string sAddress = default(string), string irCommand = default(string), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The query keys are irProtocol, sAddress and irCommand, taken from the parameter
            // names. All three are strings, so whatever formatting the caller uses is sent as
            // given after escaping.
            return Client.SendAsync<bool?>(HttpMethod.Get, "api/Code/GetNewCode", new { irProtocol, sAddress, irCommand }, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<bool?>> ManageCodeWithHttpMessagesAsync(CodeModel body = default(CodeModel), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Posts the CodeModel as JSON and returns the server's bool? answer. An empty reply
            // leaves Body null.
            return Client.SendAsync<bool?>(HttpMethod.Post, "api/Code/ManageCode", null, body, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<IList<CodeModel>>> GetAllCodesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // There is no query object, so the URL is the bare path with no '?'.
            return Client.SendAsync<IList<CodeModel>>(HttpMethod.Get, "api/Code/GetAllCodes", null, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<CodeModel>> GetCodeWithHttpMessagesAsync(int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A null id produces api/Code/GetCode? with nothing after the mark. An all-null query
            // object still yields an empty parameter list, not a null one.
            return Client.SendAsync<CodeModel>(HttpMethod.Get, "api/Code/GetCode", new { id }, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<string>> RemoveCodeWithHttpMessagesAsync(int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Sends a DELETE with the id in the query string. The answer is parsed as a JSON
            // string, so the reply must be JSON text such as a quoted string, or SendAsync throws.
            return Client.SendAsync<string>(HttpMethod.Delete, "api/Code/RemoveCode", new { id }, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<IList<DeviceFunctionModel>>> GetDeviceFunctionsWithHttpMessagesAsync(int? deviceId = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Returns DeviceFunctionModel items rather than CodeModel, and uses the same deviceId
            // key as GetCoddesByDevice.
            return Client.SendAsync<IList<DeviceFunctionModel>>(HttpMethod.Get, "api/Code/GetDeviceFunctions", new { deviceId }, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<bool?>> ManageMissingCodeWithHttpMessagesAsync(CodeModel body = default(CodeModel), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Has the same request shape as ManageCode and differs only in its path.
            return Client.SendAsync<bool?>(HttpMethod.Post, "api/Code/ManageMissingCode", null, body, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<IList<CodeModel>>> GetAllMissingCodesWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // This call and the next two mirror GetAllCodes, GetCode and RemoveCode on the
            // missing-code routes, including the bare '?' for a null id.
            return Client.SendAsync<IList<CodeModel>>(HttpMethod.Get, "api/Code/GetAllMissingCodes", null, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<CodeModel>> GetMissingCodeWithHttpMessagesAsync(int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Client.SendAsync<CodeModel>(HttpMethod.Get, "api/Code/GetMissingCode", new { id }, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<string>> RemoveMissingCodeWithHttpMessagesAsync(int? id = default(int?), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Client.SendAsync<string>(HttpMethod.Delete, "api/Code/RemoveMissingCode", new { id }, null, customHeaders, cancellationToken);
        }
    }
}
