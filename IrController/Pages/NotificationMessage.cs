/*
 * Renders one dropdown entry as an anchor pointing at Link. The anchor holds an icon element whose
 * CSS class is Icon, then the Message fragment, a line-break markup and a fixed clock paragraph.
 * The parent sets all three parameters; MainLayout uses it for its settings-menu entries.
 */
using Blazor.AdminLte;

using IrController.ApiProvider.Controllers;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;


namespace IrController.Pages {
    [Authorize]
    public class NotificationMessage : ComponentBase {
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            // Sequence numbers 0–7 are literals that Blazor's diff matches across renders, so each
            // must stay constant and unique within this method.
            builder.OpenElement(0, "a");
            builder.AddAttribute(1, "href", Link);
            builder.AddAttribute(2, "class", "dropdown-item");
            builder.OpenElement(3, "i");
            builder.AddAttribute(4, "class", Icon);
            builder.CloseElement();
            builder.AddContent(5, Message);
            builder.AddMarkupContent(6, "\n");
            builder.AddMarkupContent(7, "<p class=\"float-right text-muted text-sm\"><i class=\"far fa-clock mr-1\"></i></p>");
            builder.CloseElement();
        }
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
