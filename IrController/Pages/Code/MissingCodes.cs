/*
 * Lists every missing IR code returned by the API in a table, with an edit link and a delete
 * button on each row. OnInitializedAsync fills the shared codes list before the first render, and
 * BuildRenderTree draws one row per entry. DeleteCode asks the browser for confirmation, removes
 * the code, reports the outcome and reloads the same list, so the next render reflects the change.
 */
using Blazor.AdminLte;
using IrController.ApiProvider.Controllers;
using IrController.Constants;
using IrController.Model;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IrController.Pages.Code
{
    [Authorize]
    [Route("/Code/MissingCodes")]
    public class MissingCodes : ComponentBase
    {
        /// <summary>
        /// Rows for the table, replaced wholesale on load and after each delete attempt, whether or
        /// not the removal succeeded.
        /// </summary>
        private List<CodeModel> codes = new List<CodeModel>();

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private NavBarLeftInjectableMenu menu { get; set; }

        [Inject]
        private IIrControllerApi api { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<ContentMain>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(main =>
            {
                main.OpenComponent<Card>(2);
                main.AddAttribute(3, "Title", (RenderFragment)(title =>
                {
                    title.OpenComponent<CardTitle>(4);
                    title.AddAttribute(5, "ChildContent", (RenderFragment)(titleText =>
                    {
                        titleText.AddContent(6, "Missing Codes");
                    }));
                    title.CloseComponent();
                }));
                main.AddAttribute(7, "Body", (RenderFragment)(body =>
                {
                    // Three labelled head cells plus an empty fourth one sit above the columns of
                    // row cells.
                    body.OpenComponent<Table>(8);
                    body.AddAttribute(9, "ChildContent", (RenderFragment)(table =>
                    {
                        table.OpenComponent<TableHead>(10);
                        table.AddAttribute(11, "ChildContent", (RenderFragment)(head =>
                        {
                            head.OpenComponent<TableHeadCell>(12);
                            head.AddAttribute(13, "ChildContent", (RenderFragment)(cell => cell.AddContent(14, "Device")));
                            head.CloseComponent();
                            head.AddMarkupContent(15, "\r\n                    ");
                            head.OpenComponent<TableHeadCell>(16);
                            head.AddAttribute(17, "ChildContent", (RenderFragment)(cell => cell.AddContent(18, "Code name")));
                            head.CloseComponent();
                            head.AddMarkupContent(19, "\r\n                    ");
                            head.OpenComponent<TableHeadCell>(20);
                            head.AddAttribute(21, "ChildContent", (RenderFragment)(cell => cell.AddContent(22, "Created")));
                            head.CloseComponent();
                            head.AddMarkupContent(23, "\r\n                    ");
                            // Left without content; it heads the column that holds Edit and
                            // Delete.
                            head.OpenComponent<TableHeadCell>(24);
                            head.CloseComponent();
                        }));
                        table.CloseComponent();
                        table.AddMarkupContent(25, "\r\n                ");
                        table.OpenComponent<TableBody>(26);
                        table.AddAttribute(27, "ChildContent", (RenderFragment)(tableBody =>
                        {
                            // Each row reuses sequence 28. With no key set, the renderer matches
                            // rows by position, so after a delete the following rows move up one
                            // place.
                            foreach (var item in codes)
                            {
                                tableBody.OpenComponent<TableRow>(28);
                                tableBody.AddAttribute(29, "ChildContent", (RenderFragment)(row =>
                                {
                                    row.OpenComponent<TableCell>(30);
                                    // Cells show IrProtocol, IrCommand and Created, in the order
                                    // of the head cells.
                                    row.AddAttribute(31, "ChildContent", (RenderFragment)(cell => cell.AddContent(32, item.IrProtocol)));
                                    row.CloseComponent();
                                    row.AddMarkupContent(33, "\r\n                                ");
                                    row.OpenComponent<TableCell>(34);
                                    row.AddAttribute(35, "ChildContent", (RenderFragment)(cell => cell.AddContent(36, item.IrCommand)));
                                    row.CloseComponent();
                                    row.AddMarkupContent(37, "\r\n                                ");
                                    row.OpenComponent<TableCell>(38);
                                    row.AddAttribute(39, "ChildContent", (RenderFragment)(cell => cell.AddContent(40, item.Created)));
                                    row.CloseComponent();
                                    row.AddMarkupContent(41, "\r\n                                ");
                                    row.OpenComponent<TableCell>(42);
                                    row.AddAttribute(43, "ChildContent", (RenderFragment)(cell =>
                                    {
                                        cell.OpenElement(44, "a");
                                        cell.AddAttribute(45, "class", "btn btn-warning");
                                        // Points at the EditMissingCode route; for example, a code
                                        // with Id 12 links to /Code/EditMissingCode/12.
                                        cell.AddAttribute(46, "href", "/Code/EditMissingCode/" + item.Id.ToString());
                                        cell.AddContent(47, "Edit");
                                        cell.CloseElement();
                                        cell.AddContent(48, " | ");
                                        cell.OpenElement(49, "a");
                                        cell.AddAttribute(50, "class", "btn btn-danger");
                                        // The lambda captures the loop's item, which C# makes
                                        // fresh on every iteration, so each button deletes its own
                                        // row's id.
                                        cell.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => DeleteCode(item.Id)));
                                        cell.AddContent(52, "Delete");
                                        cell.CloseElement();
                                    }));
                                    row.CloseComponent();
                                }));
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

        protected override async Task OnInitializedAsync()
        {
            // Awaits nothing, so the list is in place before the first render.
            codes = api.Code.GetAllMissingCodes().ToList();
        }

        /// <summary>
        /// Runs as the click's EventCallback, so the component re-renders with the reloaded codes
        /// once the returned task completes.
        /// </summary>
        private async Task DeleteCode(int id)
        {
            //Confirm for the remove
            bool confirm = await JsRuntime.InvokeAsync<bool>("confirm", "Are you sure?");
            // Cancelling the browser dialog leaves both the API and the list untouched.
            if (!confirm)
            {
                return;
            }

            // The API reports success as a null, empty or whitespace string; any other text is the
            // message to show.
            var response = api.Code.RemoveMissingCode(id);

            //No error so show the success
            if (string.IsNullOrWhiteSpace(response))
            {
                // Uses the confirm dialog as a message box, and its OK or Cancel result is
                // ignored.
                await JsRuntime.InvokeAsync<bool>("confirm", StringConstant.REMOVED);
            }
            else
            {
                //Something was wrong
                await JsRuntime.InvokeAsync<bool>("confirm", response);
            }

            //Reload the list
            codes = api.Code.GetAllMissingCodes().ToList();
        }
    }
}
