/*
 * Shows a form for adding or editing one missing IR code and saves it through the injected API.
 * OnInitializedAsync awaits nothing, so it loads the code (when the route id is positive) and the
 * device list, and picks a default device, before the first render. BuildRenderTree then draws the
 * card, an invisible error alert and an EditForm bound to the shared code field, using
 * AddTextInput for each text box. A valid submit sends code back to the API, then either returns
 * to the missing codes list or reveals the alert by changing error.
 */
using Blazor.AdminLte;
using IrController.ApiProvider.Controllers;
using IrController.Constants;
using IrController.Model;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace IrController.Pages.Code
{
    [Authorize]
    [Route("/Code/EditMissingCode/{id:int}")]
    public class EditMissingCode : ComponentBase
    {

        /// <summary>
        /// Holds a CSS visibility value that is spliced into the alert's style. "hidden" keeps the
        /// alert invisible while it still takes up space, and HandleValidSubmit switches it to
        /// "visible" after a failed save.
        /// </summary>
        private string error = "hidden";
        /// <summary>
        /// The form's model. It starts empty so there is something to bind when id is not positive,
        /// and it is replaced by the loaded code otherwise. Every field edit writes straight into
        /// this instance.
        /// </summary>
        private CodeModel code = new CodeModel();
        /// <summary>
        /// Options for the device select, filled once in OnInitializedAsync.
        /// </summary>
        private List<DeviceModel> devices = new List<DeviceModel>();

        [Inject]
        private NavigationManager NavigationManager { get; set; }

        [Inject]
        private NavBarLeftInjectableMenu menu { get; set; }

        [Inject]
        private IIrControllerApi api { get; set; }

        /// <summary>
        /// Comes from the route, whose int constraint lets only whole-number paths reach this page.
        /// A value of zero or less leaves the empty model in place.
        /// </summary>
        [Parameter]
        public int id { get; set; }        

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers in this builder must stay fixed for each call site, because the
            // renderer diffs frames between renders by them.
            builder.OpenComponent<ContentMain>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(main =>
            {
                main.OpenComponent<Card>(2);
                main.AddAttribute(3, "Title", (RenderFragment)(title =>
                {
                    title.OpenComponent<CardTitle>(4);
                    title.AddAttribute(5, "ChildContent", (RenderFragment)(titleText =>
                    {
                        // A model with Id below 1 has not been stored yet, so the title uses the
                        // add wording; a loaded code with Id 4 gets the edit wording. Either one
                        // is followed by the word Code.
                        if (code.Id < 1)
                        {
                            titleText.AddContent(6, StringConstant.ADD);
                        }
                        else
                        {
                            titleText.AddContent(7, StringConstant.EDIT);
                        }
                        titleText.AddMarkupContent(8, "                Code\r\n            ");
                    }));
                    title.CloseComponent();
                }));
                main.AddAttribute(9, "Body", (RenderFragment)(body =>
                {
                    body.OpenElement(10, "div");
                    body.AddAttribute(11, "class", "alert alert-danger alert-dismissible fade show");
                    body.AddAttribute(12, "role", "alert");
                    // For example, error set to "hidden" renders the style visibility:hidden.
                    body.AddAttribute(13, "style", "visibility:" + error);
                    body.AddMarkupContent(14, "<strong>Save failed :(</strong> Please check the log.\r\n                ");
                    body.AddMarkupContent(15, "<button type=\"button\" class=\"close\" data-dismiss=\"alert\" aria-label=\"Close\"><span aria-hidden=\"true\">&times;</span></button>");
                    body.CloseElement();
                    body.AddMarkupContent(16, "\r\n            ");
                    body.OpenComponent<EditForm>(17);
                    body.AddAttribute(18, "Model", code);
                    // Fires only once DataAnnotationsValidator finds no errors on the model.
                    body.AddAttribute(19, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleValidSubmit));
                    body.AddAttribute(20, "ChildContent", (RenderFragment<EditContext>)(context => form =>
                    {
                        form.OpenComponent<DataAnnotationsValidator>(21);
                        form.CloseComponent();
                        form.AddMarkupContent(22, "\r\n                ");
                        form.OpenComponent<ValidationSummary>(23);
                        form.CloseComponent();
                        form.AddMarkupContent(24, "\r\n\r\n                Name: ");
                        // Each input writes back through its setter lambda, and the expression
                        // names the same property so validation messages attach to that field.
                        AddTextInput(form, 25, "Name", code.Name, value => code.Name = value, () => code.Name);
                        form.AddMarkupContent(26, "<br>\r\n                Protocol: ");
                        AddTextInput(form, 27, "IrProtocol", code.IrProtocol, value => code.IrProtocol = value, () => code.IrProtocol);
                        form.AddMarkupContent(28, "<br>\r\n                IrCommand: ");
                        AddTextInput(form, 29, "IrCommand", code.IrCommand, value => code.IrCommand = value, () => code.IrCommand);
                        form.AddMarkupContent(30, "<br>\r\n                sAddress: ");
                        AddTextInput(form, 31, "Saddress", code.Saddress, value => code.Saddress = value, () => code.Saddress);
                        form.AddMarkupContent(32, "<br>\r\n\r\n                Device name:\r\n                ");
                        form.OpenElement(33, "select");
                        // The select shows the formatted DeviceId. CreateBinder converts the
                        // chosen option's value to int and stores it, and SetUpdatesAttributeName
                        // tells the renderer that this change event updates the value attribute.
                        form.AddAttribute(34, "value", BindConverter.FormatValue(code.DeviceId));
                        form.AddAttribute(35, "onchange", EventCallback.Factory.CreateBinder<int>(this, value => code.DeviceId = value, code.DeviceId));
                        form.SetUpdatesAttributeName("value");
                        // Options reuse the same sequence numbers on each pass; the renderer
                        // accepts this inside loops and matches options by position.
                        if (devices != null)
                        {
                            foreach (var x in devices)
                            {
                                form.OpenElement(36, "option");
                                form.AddAttribute(37, "value", x.Id);
                                form.AddContent(38, x.Name);
                                form.CloseElement();
                            }
                        }
                        form.CloseElement();
                        form.AddMarkupContent(39, "\r\n                <br>\r\n                <br>\r\n                ");
                        form.AddMarkupContent(40, "<button type=\"submit\" class=\"btn btn-success\">Save</button>");
                    }));
                    body.CloseComponent();
                }));
                main.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Wraps one InputText in its own region so its inner sequence numbers 0 to 5 restart and
        /// do not collide when the helper is called several times from one fragment. InputText
        /// needs ValueExpression to tie the field to the EditContext for validation.
        /// </summary>
        private void AddTextInput(RenderTreeBuilder builder, int sequence, string inputId, string value, Action<string> setter, Expression<Func<string>> expression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<InputText>(0);
            builder.AddAttribute(1, "id", inputId);
            builder.AddAttribute(2, "class", "form-control");
            builder.AddAttribute(3, "Value", value);
            builder.AddAttribute(4, "ValueChanged", EventCallback.Factory.Create<string>(this, setter));
            builder.AddAttribute(5, "ValueExpression", expression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        protected override async Task OnInitializedAsync()
        {
            // Only positive ids are fetched; otherwise the empty model stays, and the title reads
            // that as an add.
            if (id > 0)
            {
                code = api.Code.GetMissingCode(id);
            }

            // Loaded for both add and edit, after the code, so the default device can depend on
            // what the code already has.
            devices = api.Device.GetDevices().ToList();
            // The select shows the first device where the code has none yet
            code.DeviceId = code.DeviceId > 0 ? code.DeviceId : devices.FirstOrDefault()?.Id ?? 0;
           
        }

        private async void HandleValidSubmit()
        {            
            // The result's Value is read as a bool: true returns to the list, false keeps the form
            // open and shows the alert.
            var response = api.Code.ManageMissingCode(code).Value;
            if (response)
            {
                // Passing false keeps navigation inside the app rather than forcing a full page
                // load.
                NavigationManager.NavigateTo("/Code/MissingCodes", false);
            }
            else
            {
                // The event callback re-renders the component when it returns, so the alert
                // appears while the entered values stay in the form.
                error = "visible";
            }
        }
    }

}
