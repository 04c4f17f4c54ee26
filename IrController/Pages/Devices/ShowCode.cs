/*
 * Shows the accessory JSON that the API generates for one device, either as a dialog opened from
 * the device list or through its own route. On initialization a positive id fetches a result that
 * carries the JSON text in Object and an optional Warning. The JSON is then re-serialized with
 * indentation. BuildRenderTree splits that text into lines and renders one paragraph per line
 * inside a full page layout, with an alert whose visibility depends on the warning.
 */
using System;
using System.Threading.Tasks;
using Blazor.AdminLte;
using Blazored.Modal;
using IrController.ApiProvider.Controllers;
using IrController.Model;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Newtonsoft.Json;

namespace IrController.Pages.Devices
{
    [Authorize]
    [Route("/Device/ShowCode/{id:int}")]
    public class ShowCode : ComponentBase
    {
        [Inject] private IIrControllerApi api { get; set; }

        [CascadingParameter] private BlazoredModalInstance ModalInstance { get; set; }
        [Parameter] public int id { get; set; }
        /// <summary>
        /// CSS visibility value for the alert. It becomes visible only when the API result carries
        /// a non-blank warning.
        /// </summary>
        private string error = "hidden";
        private JsonReponse result = new JsonReponse();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<NavBar>(0);
            builder.CloseComponent();
            builder.OpenComponent<SideBarContainer>(1);
            builder.CloseComponent();
            builder.OpenComponent<ContentWrapper>(2);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(wrapper =>
            {
                wrapper.OpenComponent<ContentMain>(0);
                wrapper.AddAttribute(1, "ChildContent", (RenderFragment)(main =>
                {
                    main.OpenComponent<Card>(0);
                    main.AddAttribute(1, "Title", (RenderFragment)(title =>
                    {
                        title.OpenComponent<CardTitle>(0);
                        title.AddAttribute(1, "ChildContent", (RenderFragment)(text =>
                            text.AddMarkupContent(0, "Generated JSON for Homebridge")));
                        title.CloseComponent();
                    }));
                    main.AddAttribute(2, "Body", (RenderFragment)(body =>
                    {
                        body.OpenElement(0, "div");
                        body.AddAttribute(1, "class", "alert alert-danger alert-dismissible fade show");
                        body.AddAttribute(2, "role", "alert");
                        body.AddAttribute(3, "style", "visibility:" + error);
                        body.AddMarkupContent(4, "<strong>Save failed :(</strong> Please check the log.");
                        body.AddMarkupContent(5, "<button type=\"button\" class=\"close\" data-dismiss=\"alert\" aria-label=\"Close\"><span aria-hidden=\"true\">&times;</span></button>");
                        body.CloseElement();
                        body.OpenElement(6, "div");
                        // Splitting on both \r and \n with empty entries removed handles either
                        // line-ending style and drops blank lines. For example, indented {"a":1}
                        // becomes three paragraphs: the opening brace, the "a": 1 line, and the
                        // closing brace.
                        foreach (string line in result.Object.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            body.OpenElement(7, "p");
                            body.AddContent(8, line);
                            body.CloseElement();
                        }
                        body.CloseElement();
                    }));
                    main.CloseComponent();
                }));
                wrapper.CloseComponent();
            }));
            builder.CloseComponent();
            builder.OpenComponent<MainFooter>(4);
            builder.AddAttribute(5, "Default", (RenderFragment)(footer =>
                footer.AddMarkupContent(0, "<strong>Copyright &copy; 2014-2020 </strong> All rights reserved.")));
            builder.CloseComponent();
        }

        protected override async Task OnInitializedAsync()
        {
            if (id > 0)
            {
                // The API base address is passed as text along with the device id. The returned
                // Object holds the JSON and Warning holds any problem text.
                result = api.Device.GetHttpRgbPushAccessory(api.BaseUri.ToString(), id);
                if (!string.IsNullOrWhiteSpace(result.Warning))
                {
                    error = "visible";
                }
                // Parses the returned JSON into a dynamic object only so it can be written back
                // out with indentation for display.
                dynamic accessory = JsonConvert.DeserializeObject(result.Object);
                result.Object = JsonConvert.SerializeObject(accessory, Formatting.Indented);
            }
        }
    }
}
