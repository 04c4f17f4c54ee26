/*
 * Builds Blazor's authentication state from the "token" and "emailAddress" local-storage entries.
 * Reading the state also hands the stored token to the scoped API client. NotifyUserChanged
 * re-reads storage and pushes the result to subscribers, so views learn of a login or logout only
 * once it is called after storage changes.
 */
using Blazored.LocalStorage;
using IrController.ApiProvider.Controllers;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Rest;
using System.Security.Claims;
using System.Threading.Tasks;

namespace IrController.Services
{
    /// <summary>
    /// Authenticated while local storage holds the token that the API gave at login; the API client sends that token.
    /// </summary>
    public class ApiAuthenticationStateProvider : AuthenticationStateProvider
    {
        private readonly ILocalStorageService _localStorage;
        private readonly IIrControllerApi _api;

        public ApiAuthenticationStateProvider(ILocalStorageService localStorage, IIrControllerApi api)
        {
            _localStorage = localStorage;
            _api = api;
        }

        public override async Task<AuthenticationState> GetAuthenticationStateAsync()
        {
            var token = await _localStorage.GetItemAsStringAsync("token");
            // A blank or absent token gives an identity with no authentication type, which counts
            // as not authenticated; the client's credentials are left as they were.
            if (string.IsNullOrWhiteSpace(token))
            {
                return new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity()));
            }
            _api.Credentials = new TokenCredentials(token);
            var username = await _localStorage.GetItemAsStringAsync("emailAddress");
            // Passing "token" as the authentication type is what makes IsAuthenticated true; the
            // name claim takes the stored emailAddress entry.
            return new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, username) }, "token")));
        }

        public void NotifyUserChanged()
        {
            // The task is passed unawaited, so subscribers get the state once both storage reads
            // finish.
            NotifyAuthenticationStateChanged(GetAuthenticationStateAsync());
        }
    }
}
