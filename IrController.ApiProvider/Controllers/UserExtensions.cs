/*
 * Offers the User operations as calls that return only the deserialized body. Each has an async
 * form that passes no custom headers and disposes the HttpOperationResponse, and a blocking form
 * that waits on it. Failures from SendAsync reach the caller as thrown exceptions in both forms.
 */
using IrController.Model.User;
using System.Threading;
using System.Threading.Tasks;

namespace IrController.ApiProvider.Controllers
{
    /// <summary>
    /// Extension methods for User.
    /// </summary>
    public static class UserExtensions
    {
        public static LogedUserModel Login(this IUser operations, LoginModel body = default(LoginModel))
        {
            // Blocks on LoginAsync without a cancellation token. The result is whatever Body
            // holds, which is null if the server replies with no content.
            return operations.LoginAsync(body).GetAwaiter().GetResult();
        }

        public static async Task<LogedUserModel> LoginAsync(this IUser operations, LoginModel body = default(LoginModel), CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.LoginWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        public static bool? LogOut(this IUser operations)
        {
            return operations.LogOutAsync().GetAwaiter().GetResult();
        }

        public static async Task<bool?> LogOutAsync(this IUser operations, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var _result = await operations.LogOutWithHttpMessagesAsync(null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }

        public static LogedUserModel ChangePassword(this IUser operations, NewPasswordModel body = default(NewPasswordModel))
        {
            return operations.ChangePasswordAsync(body).GetAwaiter().GetResult();
        }

        public static async Task<LogedUserModel> ChangePasswordAsync(this IUser operations, NewPasswordModel body = default(NewPasswordModel), CancellationToken cancellationToken = default(CancellationToken))
        {
            // Returns the LogedUserModel from the reply. SendAsync sends the NewPasswordModel as
            // the JSON body.
            using (var _result = await operations.ChangePasswordWithHttpMessagesAsync(body, null, cancellationToken).ConfigureAwait(false))
            {
                return _result.Body;
            }
        }
    }
}
