/*
 * Declares the User operation group and implements login, logout and password change as single
 * requests through IrControllerApi.SendAsync. Login and ChangePassword post their model as JSON
 * and read a LogedUserModel back, while LogOut is a GET with no parameters. These methods keep
 * nothing they receive, so whatever later calls need must be set on the client by the caller.
 */
using IrController.Model.User;
using Microsoft.Rest;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace IrController.ApiProvider.Controllers
{
    public partial interface IUser
    {
        Task<HttpOperationResponse<LogedUserModel>> LoginWithHttpMessagesAsync(LoginModel body = default(LoginModel), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<bool?>> LogOutWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<HttpOperationResponse<LogedUserModel>> ChangePasswordWithHttpMessagesAsync(NewPasswordModel body = default(NewPasswordModel), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken));
    }

    public partial class User : IServiceOperations<IrControllerApi>, IUser
    {
        public User(IrControllerApi client)
        {
            Client = client;
        }

        public IrControllerApi Client { get; private set; }

        public Task<HttpOperationResponse<LogedUserModel>> LoginWithHttpMessagesAsync(LoginModel body = default(LoginModel), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A null LoginModel sends the POST with no content. A non-success status throws
            // HttpOperationException instead of returning a value.
            return Client.SendAsync<LogedUserModel>(HttpMethod.Post, "api/User/Login", null, body, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<bool?>> LogOutWithHttpMessagesAsync(Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // LogOut carries neither query nor body, so any user context has to come from
            // Credentials or customHeaders.
            return Client.SendAsync<bool?>(HttpMethod.Get, "api/User/LogOut", null, null, customHeaders, cancellationToken);
        }

        public Task<HttpOperationResponse<LogedUserModel>> ChangePasswordWithHttpMessagesAsync(NewPasswordModel body = default(NewPasswordModel), Dictionary<string, List<string>> customHeaders = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Client.SendAsync<LogedUserModel>(HttpMethod.Post, "api/User/ChangePassword", null, body, customHeaders, cancellationToken);
        }
    }
}
