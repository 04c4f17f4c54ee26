/*
 * Lists every device the API returns in a table and offers actions for each device. The list is
 * fetched on initialization into the devices field, which BuildRenderTree reads on every render
 * and DeleteDevice refreshes after a removal. RenderDeviceRow builds each row from RenderCell
 * calls: name, template name, a code count linking to that device's codes, a button that opens the
 * generated-code dialog, and edit and delete actions. The page also answers the root route, so a
 * signed-in user lands here first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Blazor.AdminLte;
using Blazored.Modal;
using Blazored.Modal.Services;
using IrController.ApiProvider.Controllers;
using IrController.Constants;
using IrController.Model;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace IrController.Pages.Devices
{
    [Authorize]
    [Route("/Device/ShowAllDevices")]
    [Route("/")]
    public class ShowAllDevices : ComponentBase
    {
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private NavBarLeftInjectableMenu menu { get; set; }
        [Inject] private IIrControllerApi api { get; set; }

        /// <summary>
        /// Supplied by a modal provider higher in the component tree. GenerateDevice uses it to
        /// open ShowCode as a dialog.
        /// </summary>
        [CascadingParameter] public IModalService Modal { get; set; }
        private List<DeviceModel> devices = new List<DeviceModel>();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<ContentMain>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(main =>
            {
                main.OpenComponent<Card>(0);
                main.AddAttribute(1, "Title", (RenderFragment)(title =>
                {
                    title.OpenComponent<CardTitle>(0);
                    title.AddAttribute(1, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Devices")));
                    title.CloseComponent();
                }));
                main.AddAttribute(2, "Body", (RenderFragment)(body =>
                {
                    body.OpenComponent<Row>(0);
                    body.AddAttribute(1, "ChildContent", (RenderFragment)(row =>
                        row.AddMarkupContent(0, "<a class=\"btn btn-success\" href=\"/Device/EditDevice/0\">Add</a>")));
                    body.CloseComponent();
                    body.OpenComponent<Table>(2);
                    body.AddAttribute(3, "ChildContent", (RenderFragment)(table =>
                    {
                        table.OpenComponent<TableHead>(0);
                        table.AddAttribute(1, "ChildContent", (RenderFragment)(head =>
                        {
                            RenderHeadCell(head, "Name");
                            RenderHeadCell(head, "Template name");
                            RenderHeadCell(head, "Codes");
                            RenderHeadCell(head, "Generate connection");
                            // A null title still emits an empty header cell, so the header has
                            // five cells, matching the five cells each row renders. This one sits
                            // over the Edit | Delete column.
                            RenderHeadCell(head, null);
                        }));
                        table.CloseComponent();
                        table.OpenComponent<TableBody>(2);
                        table.AddAttribute(3, "ChildContent", (RenderFragment)(tableBody =>
                        {
                            // Each iteration's device is a fresh variable, so the row lambda below
                            // captures that row's device rather than the last one in the list.
                            foreach (var device in devices)
                            {
                                tableBody.OpenComponent<TableRow>(0);
                                tableBody.AddAttribute(1, "ChildContent", (RenderFragment)(row => RenderDeviceRow(row, device)));
                                tableBody.CloseComponent();
                            }
                        }));
                        table.CloseComponent();
                    }));
                    body.CloseComponent();
                }));
                main.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Opens a header cell and adds ChildContent only when text is given, so null leaves the
        /// cell empty.
        /// </summary>
        private static void RenderHeadCell(RenderTreeBuilder builder, string text)
        {
            builder.OpenComponent<TableHeadCell>(0);
            if (text != null)
            {
                builder.AddAttribute(1, "ChildContent", (RenderFragment)(cell => cell.AddContent(0, text)));
            }
            builder.CloseComponent();
        }

        private static void RenderCell(RenderTreeBuilder builder, RenderFragment content)
        {
            builder.OpenComponent<TableCell>(0);
            builder.AddAttribute(1, "ChildContent", content);
            builder.CloseComponent();
        }

        /// <summary>
        /// Emits exactly five cells in the same order as the header columns. The lambdas capture
        /// device, so the links and click handlers carry its Id: device 7 links to
        /// /Code/ShowAllCodes/7 and /Device/EditDevice/7.
        /// </summary>
        private void RenderDeviceRow(RenderTreeBuilder builder, DeviceModel device)
        {
            RenderCell(builder, cell => cell.AddContent(0, device.Name));
            RenderCell(builder, cell => cell.AddContent(0, device.DeviceTemplateName));
            RenderCell(builder, cell =>
            {
                cell.OpenElement(0, "a");
                cell.AddAttribute(1, "style", "color:whitesmoke");
                cell.AddAttribute(2, "class", "btn");
                cell.AddAttribute(3, "href", "/Code/ShowAllCodes/" + device.Id);
                cell.AddContent(4, device.CodesSum);
                cell.CloseElement();
            });
            RenderCell(builder, cell =>
            {
                cell.OpenElement(0, "a");
                cell.AddAttribute(1, "style", "color:whitesmoke");
                cell.AddAttribute(2, "class", "btn btn-success");
                // Opens the dialog instead of navigating, so the list stays in place underneath.
                cell.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => GenerateDevice(device.Id)));
                cell.AddContent(4, "Generate");
                cell.CloseElement();
            });
            RenderCell(builder, cell =>
            {
                cell.OpenElement(0, "a");
                cell.AddAttribute(1, "style", "color:whitesmoke");
                cell.AddAttribute(2, "class", "btn btn-warning");
                cell.AddAttribute(3, "href", "/Device/EditDevice/" + device.Id);
                cell.AddContent(4, "Edit");
                cell.CloseElement();
                cell.AddContent(5, " | ");
                cell.OpenElement(6, "a");
                cell.AddAttribute(7, "style", "color:whitesmoke");
                cell.AddAttribute(8, "class", "btn btn-danger");
                // The handler returns the Task from DeleteDevice. Blazor awaits it and re-renders
                // afterwards, which is when the refreshed list appears.
                cell.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => DeleteDevice(device.Id)));
                cell.AddContent(10, "Delete");
                cell.CloseElement();
            });
        }

        protected override async Task OnInitializedAsync()
        {
            devices = api.Device.GetDevices().ToList();
        }

        private async Task DeleteDevice(int id)
        {
            // Uses the browser's confirm dialog. Cancelling returns false and nothing is removed.
            var confirm = await JsRuntime.InvokeAsync<bool>("confirm", "Are you sure?");
            if (!confirm)
            {
                return;
            }
            // RemoveDevice reports failure as a message string, and null, empty or whitespace
            // means the removal succeeded.
            var error = api.Device.RemoveDevice(id);
            if (!string.IsNullOrWhiteSpace(error))
            {
                // Both outcomes are reported through confirm too, but its answer is ignored, so it
                // serves as a plain message box.
                await JsRuntime.InvokeAsync<bool>("confirm", error);
            }
            else
            {
                await JsRuntime.InvokeAsync<bool>("confirm", StringConstant.REMOVED);
            }
            // Reloads from the API even after a failed removal, so the table matches the server's
            // state either way.
            devices = api.Device.GetDevices().ToList();
        }

        private void GenerateDevice(int id)
        {
            var parameters = new ModalParameters();
            // The key must match ShowCode's id parameter name, which is how the dialog content
            // learns which device to generate for.
            parameters.Add("id", id);
            Modal.Show<ShowCode>("Generated code", parameters);
        }
    }
}
