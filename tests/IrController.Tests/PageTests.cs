/*
 * Renders UI pages with bUnit against the real API client on the in-process server, then checks
 * the markup, the address navigated to and the data the API returns afterwards. The constructor
 * registers the services the app's startup registers, but the client is one singleton shared with
 * the test, so a test can seed and read back through it. JavaScript calls get default answers; the
 * delete test sets up confirm to answer true.
 */
using Blazor.AdminLte.Configuration;
using Blazored.LocalStorage;
using Blazored.Modal;
using Bunit;
using IrController.ApiProvider.Controllers;
using IrController.Pages.Code;
using IrController.Pages.Controllers;
using IrController.Pages.Devices;
using IrController.Pages.Front;
using IrController.Model;
using IrController.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;
using Xunit;

namespace IrController.Tests
{
    /// <summary>
    /// The UI's pages rendered with the real client on the in-process API.
    /// </summary>
    public class PageTests : IrControllerTest, IDisposable
    {
        /// <summary>
        /// Disposed through Dispose, which xUnit calls after each test instance.
        /// </summary>
        private readonly BunitContext context = new BunitContext();
        private readonly IrControllerApi api = CreateClient();

        public PageTests()
        {
            // Loose mode answers JS calls that were not set up with default values instead of
            // failing the render.
            context.JSInterop.Mode = JSRuntimeMode.Loose;
            context.Services.AddSingleton<IIrControllerApi>(api);
            context.Services.AddAdminLte();
            context.Services.AddBlazoredModal();
            context.Services.AddBlazoredLocalStorage();
            context.Services.AddScoped<AuthenticationStateProvider, ApiAuthenticationStateProvider>();
        }

        public void Dispose() => context.Dispose();

        /// <summary>
        /// Address held by bUnit's NavigationManager; tests read it after a submit to see where the
        /// page went.
        /// </summary>
        private string Location => context.Services.GetRequiredService<NavigationManager>().Uri;

        [Fact]
        public void ShowAllControllers_ListsSeededArduino()
        {
            var page = context.Render<ShowAllControllers>();

            var cells = page.FindAll("tbody td").Select(x => x.TextContent.Trim()).ToList();
            Assert.Equal(new[] { "Arduino Obyvak", "2" }, cells.Take(2));
        }

        [Fact]
        public void EditController_SavesNewArduino()
        {
            var page = context.Render<EditController>(p => p.Add(x => x.id, 0));

            // Inputs are taken by position: the first gets the name, the second the address.
            page.FindAll("input")[0].Change("Bedroom");
            page.FindAll("input")[1].Change("127.0.0.1:8082");
            page.Find("form").Submit();

            Assert.EndsWith("/Controller/ShowAllControllers", Location);
            Assert.Contains(api.Arduino.GetArduinos(), x => x.Name == "Bedroom" && x.Ip == "127.0.0.1:8082");
        }

        [Fact]
        public void EditDevice_SavesDeviceWithItsArduino()
        {
            var page = context.Render<EditDevice>(p => p.Add(x => x.id, 0));

            page.Find("input").Change("Lamp");
            // Select values are ids: the first select picks template 3, the second Arduino 1, as
            // the assertion reads them back.
            page.FindAll("select")[0].Change("3");
            page.FindAll("select")[1].Change("1");
            page.Find("form").Submit();

            Assert.EndsWith("/Device/ShowAllDevices", Location);
            Assert.Contains(api.Device.GetDevices(), x => x.Name == "Lamp" && x.DeviceTemplateId == 3 && x.DeviceArduinoId == 1);
        }

        [Fact]
        public void EditDevice_WithSelectsUnchanged_SavesTheirFirstEntries()
        {
            var page = context.Render<EditDevice>(p => p.Add(x => x.id, 0));

            page.Find("input").Change("Lamp");
            // The selects stay untouched, yet the test expects template 1 and Arduino 1, the first
            // entry of each, rather than ids left at zero.
            page.Find("form").Submit();

            Assert.EndsWith("/Device/ShowAllDevices", Location);
            Assert.Contains(api.Device.GetDevices(), x => x.Name == "Lamp" && x.DeviceTemplateId == 1 && x.DeviceArduinoId == 1);
        }

        [Fact]
        public void EditMissingCode_TurnsReportedCodeIntoCodeOfDevice()
        {
            // Reports a code as an Arduino would, creating the one missing code whose id opens the
            // page.
            api.Code.GetNewCode("SONY", "77", "88");
            var page = context.Render<EditMissingCode>(p => p.Add(x => x.id, api.Code.GetAllMissingCodes().Single().Id));

            page.Find("input").Change("Volume");
            page.Find("select").Change("2");
            page.Find("form").Submit();

            Assert.EndsWith("/Code/MissingCodes", Location);
            Assert.Empty(api.Code.GetAllMissingCodes());
            // Saving turns the report into a named code of device 2, so it leaves the missing
            // list.
            Assert.Contains(api.Code.GetCoddesByDevice(2), x => x.Name == "Volume" && x.IrProtocol == "SONY");
        }

        [Fact]
        public void MissingCodeThenCode_WithSelectsUnchanged_SaveTheirFirstEntries()
        {
            api.Code.GetNewCode("SONY", "77", "88");
            // Submitted with no input, the new code must get the first device, 1, and no function.
            context.Render<EditMissingCode>(p => p.Add(x => x.id, api.Code.GetAllMissingCodes().Single().Id)).Find("form").Submit();
            var code = api.Code.GetAllCodes().Single(x => x.IrProtocol == "SONY");
            Assert.Equal((1, null), (code.DeviceId, code.FunctionId));

            // Opening EditCode on it and submitting unchanged must fill in the first function, 1.
            context.Render<EditCode>(p => p.Add(x => x.id, code.Id)).Find("form").Submit();

            Assert.Equal(1, api.Code.GetCode(code.Id).FunctionId);
        }

        [Fact]
        public void ShowAllCodes_OfAllDevices_ListsSeededCodes()
        {
            var page = context.Render<ShowAllCodes>(p => p.Add(x => x.id, 0));

            // Id 0 lists the codes of every device, five seeded rows; each row becomes its first
            // three cells joined by bars for matching.
            var rows = page.FindAll("tbody tr").Select(x => string.Join("|", x.Children.Take(3).Select(c => c.TextContent.Trim()))).ToList();
            Assert.Equal(5, rows.Count);
            Assert.Contains("Stmivani|Stmivaci svetlo|Set Brightness", rows);
        }

        [Fact]
        public void ShowAllDevices_Generate_ShowsHomebridgeJsonInModal()
        {
            // ShowAllDevices renders inside CascadingBlazoredModal, so the modal it opens appears
            // in markup the test can search.
            var app = context.Render<CascadingBlazoredModal>(p => p.AddChildContent<ShowAllDevices>());

            app.FindAll("a").First(x => x.TextContent == "Generate").Click();

            var json = string.Join("\n", app.FindAll(".blazored-modal p").Select(x => x.TextContent));
            // The generated text holds SetSwitch links on the test server's localhost base: value
            // 1 with code 1 for on, value 0 with code 2 for off.
            Assert.Contains("\"powerOn\": \"http://localhost/api/Code/SetSwitch?value=1&codeId=1\"", json);
            Assert.Contains("\"powerOff\": \"http://localhost/api/Code/SetSwitch?value=0&codeId=2\"", json);
        }

        [Fact]
        public void ShowAllDevices_Delete_RemovesDeviceFromList()
        {
            // A device with no codes, as the repository refuses to remove one that has codes.
            api.Device.ManageDevice(new DeviceModel { Name = "Empty", DeviceTemplateId = 1 });
            // The page asks the browser's confirm before deleting; this answers yes.
            context.JSInterop.Setup<bool>("confirm", _ => true).SetResult(true);
            var page = context.Render<ShowAllDevices>();

            page.FindAll("tr").Single(x => x.TextContent.Contains("Empty")).QuerySelector(".btn-danger").Click();

            Assert.DoesNotContain("Empty", page.Find("tbody").TextContent);
        }

        [Fact]
        public void Login_WithWrongPassword_ShowsFailure()
        {
            var page = context.Render<Login>();

            page.FindAll("input")[0].Change("admin");
            page.FindAll("input")[1].Change("wrong");
            page.Find("form").Submit();

            // The failure is checked through the alert's inline style turning visible.
            Assert.Contains("visibility:visible", page.Find(".alert-danger").GetAttribute("style"));
        }
    }
}
