/*
 * Renders a form for creating or editing one Arduino record and saves it through the injected API.
 * On initialization the route id chooses the source: a positive id loads the stored record, and
 * anything else starts from an empty model. The Name and Ip inputs are bound straight to that
 * shared controller object, so typed values land in the model the submit handler sends. A valid
 * submit calls the API, then either navigates to the list or sets the error field so the hidden
 * alert appears on the next render.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Blazor.AdminLte;
using IrController.ApiProvider.Controllers;
using IrController.Constants;
using IrController.Model;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace IrController.Pages.Controllers
{
    [Authorize]
    [Route("/Controller/EditController/{id:int}")]
    public class EditController : ComponentBase
    {
        [Inject] private NavigationManager NavigationManager { get; set; }
        [Inject] private NavBarLeftInjectableMenu menu { get; set; }
        [Inject] private IIrControllerApi api { get; set; }

        [Parameter] public int id { get; set; }
        /// <summary>
        /// CSS visibility value spliced into the alert's style. The alert is always in the markup
        /// and only this string shows or hides it, so it starts hidden and only a failed save makes
        /// it visible.
        /// </summary>
        private string error = "hidden";
        private ArduinoModel controller = new ArduinoModel();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<ContentMain>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(main =>
            {
                main.OpenComponent<Card>(0);
                main.AddAttribute(1, "Title", (RenderFragment)(title =>
                {
                    title.OpenComponent<CardTitle>(0);
                    title.AddAttribute(1, "ChildContent", (RenderFragment)(text =>
                    {
                        // An Id below 1 means the record is not stored yet, so the title reads as
                        // an add. For example, a model with Id 0 shows the add text, while a
                        // loaded record with Id 5 shows the edit text followed by its name.
                        if (controller.Id < 1)
                        {
                            text.AddContent(0, StringConstant.ADD);
                        }
                        else
                        {
                            text.AddContent(1, StringConstant.EDIT);
                            text.AddContent(2, controller.Name);
                        }
                        text.AddMarkupContent(3, " Arduino");
                    }));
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
                    body.OpenComponent<EditForm>(6);
                    body.AddAttribute(7, "Model", controller);
                    body.AddAttribute(8, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleValidSubmit));
                    body.AddAttribute(9, "ChildContent", (RenderFragment<EditContext>)(context => form =>
                    {
                        // Runs any data-annotation rules on the model's properties. OnValidSubmit
                        // fires only when they pass, and otherwise ValidationSummary lists the
                        // failures.
                        form.OpenComponent<DataAnnotationsValidator>(0);
                        form.CloseComponent();
                        form.OpenComponent<ValidationSummary>(1);
                        form.CloseComponent();

                        form.AddMarkupContent(2, "Name:");
                        form.OpenComponent<InputText>(3);
                        form.AddAttribute(4, "id", "name");
                        form.AddAttribute(5, "class", "form-control");
                        form.AddAttribute(6, "Value", controller.Name);
                        form.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<string>(this, value => controller.Name = value));
                        // ValueExpression tells InputText which model property it edits, so the
                        // EditContext can track that field and attach its validation messages.
                        form.AddAttribute(8, "ValueExpression", (Expression<Func<string>>)(() => controller.Name));
                        form.CloseComponent();
                        form.AddMarkupContent(9, "<br>");

                        form.AddMarkupContent(10, "IP:");
                        form.OpenComponent<InputText>(11);
                        form.AddAttribute(12, "id", "name");
                        form.AddAttribute(13, "class", "form-control");
                        form.AddAttribute(14, "Value", controller.Ip);
                        form.AddAttribute(15, "ValueChanged", EventCallback.Factory.Create<string>(this, value => controller.Ip = value));
                        form.AddAttribute(16, "ValueExpression", (Expression<Func<string>>)(() => controller.Ip));
                        form.CloseComponent();
                        form.AddMarkupContent(17, "<br>");

                        form.AddMarkupContent(18, "<button type=\"submit\" class=\"btn btn-success\">Save</button>");
                    }));
                    body.CloseComponent();
                }));
                main.CloseComponent();
            }));
            builder.CloseComponent();
        }

        protected override async Task OnInitializedAsync()
        {
            // The route constraint guarantees an int but not a positive one, so 0 or a negative id
            // is treated as a new record.
            if (id > 0)
            {
                controller = api.Arduino.GetArduino(id);
            }
            else
            {
                controller = new ArduinoModel();
            }
        }

        private async void HandleValidSubmit()
        {
            // Value is a boolean, and true means the save went through.
            var result = api.Arduino.ManageArduino(controller).Value;
            if (result)
            {
                // On success, leave for the controller list without a forced reload. On failure,
                // stay on the form so the user can correct it and resubmit.
                NavigationManager.NavigateTo("/Controller/ShowAllControllers", false);
            }
            else
            {
                // The submit callback was created with this component as its receiver, so Blazor
                // re-renders after it runs and the alert picks up the new style.
                error = "visible";
            }
        }
    }
}
