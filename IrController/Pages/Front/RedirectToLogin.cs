/*
 * Renders nothing and, as soon as it initializes, sends the browser to the "login" path, which the
 * navigation manager resolves against the app's base address.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Authorization;
using IrController.ApiProvider.Controllers;

namespace IrController.Pages.Front
{
    [Authorize]
    public class RedirectToLogin : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
        }

        protected override void OnInitialized()
        {
            _navigationManager.NavigateTo("login");
        }


        [Inject]
        private NavigationManager _navigationManager { get; set; }

        [Inject]
        private IIrControllerApi api { get; set; }
    }
}
