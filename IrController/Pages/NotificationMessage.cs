using Blazor.AdminLte;

using IrController.ApiProvider.Controllers;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;


namespace IrController.Pages {
    [Authorize]
    public class NotificationMessage : ComponentBase {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
            __builder.OpenElement(0, "a");
            __builder.AddAttribute(1, "href", Link);
            __builder.AddAttribute(2, "class", "dropdown-item");
            __builder.OpenElement(3, "i");
            __builder.AddAttribute(4, "class", Icon);
            __builder.CloseElement();
            __builder.AddContent(5, Message);
            __builder.AddMarkupContent(6, "\n");
            __builder.AddMarkupContent(7, "<p class=\"float-right text-muted text-sm\"><i class=\"far fa-clock mr-1\"></i></p>");
            __builder.CloseElement();
        }
        #pragma warning restore 1998
            [Parameter]
        public string Icon {
            get; set;
        }
        [Parameter]
        public RenderFragment Message {
            get; set;
        }
        [Parameter]
        public string Link { get; set; }
        [Inject]
        private IIrControllerApi api { get; set; }
    }
}
