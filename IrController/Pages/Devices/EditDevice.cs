/*
 * Shows a protected add-or-edit form for one device, built by hand on a render tree. On
 * initialization it loads the device by route id, or starts a new one, and loads the template and
 * Arduino lists that fill the two dropdowns. The form edits the device in place through bindings.
 * A valid submit sends the whole device to the API, which either leads back to the device list or
 * reveals an error banner on the same page.
 */
using IrController.Constants;
using IrController.ApiProvider.Controllers;
using IrController.Model;
using Blazor.AdminLte;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Authorization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace IrController.Pages.Devices
{
    [Authorize]
    [Route("/Device/EditDevice/{id:int}")]
    public class EditDevice : ComponentBase
    {
        /// <summary>
        /// Filled from the integer route segment; 0 or a negative value is treated as a new device
        /// during initialization.
        /// </summary>
        [Parameter]
        public int id { get; set; }

        /// <summary>
        /// The fixed numbers passed to the builders are sequence ids that the renderer uses to
        /// match output between renders, so each call keeps its own number even inside loops.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<ContentMain>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(main =>
            {
                main.OpenComponent<Card>(2);
                main.AddAttribute(3, "Title", (RenderFragment)RenderTitle);
                main.AddAttribute(10, "Body", (RenderFragment)RenderBody);
                main.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void RenderTitle(RenderTreeBuilder title)
        {
            title.OpenComponent<CardTitle>(4);
            title.AddAttribute(5, "ChildContent", (RenderFragment)(caption =>
            {
                // Ids below 1 mean the device has not been saved yet, so the caption reads as an
                // add rather than an edit of a named device.
                if (device.Id < 1)
                {
                    caption.AddContent(6, StringConstant.ADD);
                }
                else
                {
                    caption.AddContent(7, StringConstant.EDIT);
                    caption.AddContent(8, device.Name);
                }
                caption.AddMarkupContent(9, "                Device\r\n            ");
            }));
            title.CloseComponent();
        }

        private void RenderBody(RenderTreeBuilder body)
        {
            body.OpenElement(11, "div");
            body.AddAttribute(12, "class", "alert alert-danger alert-dismissible fade show");
            body.AddAttribute(13, "role", "alert");
            // The banner is always rendered and only toggled through CSS visibility, so it keeps
            // its space in the layout even while hidden.
            body.AddAttribute(14, "style", "visibility:" + error);
            body.AddMarkupContent(15, "<strong>Save failed :(</strong> Please check the log.\r\n                ");
            body.AddMarkupContent(16, "<button type=\"button\" class=\"close\" data-dismiss=\"alert\" aria-label=\"Close\"><span aria-hidden=\"true\">&times;</span></button>");
            body.CloseElement();
            body.AddMarkupContent(17, "\r\n            ");

            body.OpenComponent<EditForm>(18);
            body.AddAttribute(19, "Model", device);
            body.AddAttribute(20, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleValidSubmit));
            // The edit context passed in is ignored; the fields read and write the device field
            // directly.
            body.AddAttribute(21, "ChildContent", (RenderFragment<EditContext>)(context => RenderFormFields));
            body.CloseComponent();
        }

        private void RenderFormFields(RenderTreeBuilder form)
        {
            form.OpenComponent<DataAnnotationsValidator>(22);
            form.CloseComponent();
            form.AddMarkupContent(23, "\r\n                ");
            form.OpenComponent<ValidationSummary>(24);
            form.CloseComponent();
            form.AddMarkupContent(25, "\r\n\r\n                Name:\r\n                ");

            form.OpenComponent<InputText>(26);
            form.AddAttribute(27, "id", "name");
            form.AddAttribute(28, "class", "form-control");
            form.AddAttribute(29, "Value", device.Name);
            // Writes each change straight into the model; the expression on the next line tells
            // the form which property validation messages belong to.
            form.AddAttribute(30, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => { device.Name = value; }));
            form.AddAttribute(31, "ValueExpression", (Expression<Func<string>>)(() => device.Name));
            form.CloseComponent();
            form.AddMarkupContent(32, "<br>\r\n\r\n                Template name:\r\n                ");

            form.OpenElement(33, "select");
            form.AddAttribute(34, "value", BindConverter.FormatValue(device.DeviceTemplateId));
            // The binder converts the select's string value to an int before storing it as the
            // template id.
            form.AddAttribute(35, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => { device.DeviceTemplateId = value; }, device.DeviceTemplateId));
            // Marks "value" as the attribute the change event updates, so the renderer keeps the
            // select's selection in step with the model.
            form.SetUpdatesAttributeName("value");
            if (templates != null)
            {
                foreach (DeviceTemplateModel template in templates)
                {
                    form.OpenElement(36, "option");
                    form.AddAttribute(37, "value", template.Id);
                    form.AddContent(38, template.Name);
                    form.CloseElement();
                }
            }
            form.CloseElement();
            form.AddMarkupContent(39, "\r\n                <br>\r\n                <br>\r\n                Arduino:\r\n                ");

            form.OpenElement(40, "select");
            form.AddAttribute(41, "value", BindConverter.FormatValue(device.DeviceArduinoId));
            // The target is nullable, so a device may also end up with no Arduino.
            form.AddAttribute(42, "onchange", EventCallback.Factory.CreateBinder(this, (int? value) => { device.DeviceArduinoId = value; }, device.DeviceArduinoId));
            form.SetUpdatesAttributeName("value");
            if (arduinos != null)
            {
                foreach (ArduinoSimple arduino in arduinos)
                {
                    form.OpenElement(43, "option");
                    form.AddAttribute(44, "value", arduino.Id);
                    form.AddContent(45, arduino.Name);
                    form.CloseElement();
                }
            }
            form.CloseElement();
            form.AddMarkupContent(46, "\r\n                <br>\r\n                <br>\r\n\r\n                ");
            form.AddMarkupContent(47, "<button type=\"submit\" class=\"btn btn-success\">Save</button>");
        }

        protected override async Task OnInitializedAsync()
        {
            // Any id above 0 loads an existing device; anything else starts from an empty model.
            if (id > 0)
            {
                device = api.Device.GetDevice(id);
            }
            else
            {
                device = new DeviceModel();
            }
            
            templates = api.Device.GetDeviceTemplates().ToList();
            arduinos = api.Arduino.GetSimpleArduinos().ToList();
            // The selects show the first entry where the device has none yet
            device.DeviceTemplateId = device.DeviceTemplateId > 0 ? device.DeviceTemplateId : templates.FirstOrDefault()?.Id ?? 0;
            // Assigns only when no Arduino is set, and stays null when the list is empty.
            device.DeviceArduinoId ??= arduinos.FirstOrDefault()?.Id;
        }

        private async void HandleValidSubmit()
        {
            // Sends the whole model, new or existing, to one call and reads its boolean result.
            bool success = api.Device.ManageDevice(device).Value;

            if (success)
            {
                NavigationManager.NavigateTo("/Device/ShowAllDevices");
            } else
            {
                // The banner in the body appears on the next render.
                error = "visible";
            }
        } 

        

        /// <summary>
        /// Holds the CSS visibility value for the error banner, "hidden" or "visible".
        /// </summary>
        private string error = "hidden";
        /// <summary>
        /// Field defaults give the render methods non-null data before initialization replaces
        /// them.
        /// </summary>
        private DeviceModel device = new DeviceModel();
        private List<DeviceTemplateModel> templates = new List<DeviceTemplateModel>();
        private List<ArduinoSimple> arduinos = new List<ArduinoSimple>();

        [Inject]
        private NavigationManager NavigationManager { get; set; }

        [Inject]
        private NavBarLeftInjectableMenu menu { get; set; }

        /// <summary>
        /// Source of the device, the lists and the save.
        /// </summary>
        [Inject]
        private IIrControllerApi api { get; set; }
    }
}
