/*
 * Calls the API through the IrControllerApi client on the in-process server, covering Arduino and
 * device management and a password change made under a login token.
 */
using IrController.ApiProvider.Controllers;
using IrController.Model;
using IrController.Model.User;
using Microsoft.Rest;
using System.Linq;
using Xunit;

namespace IrController.Tests
{
    public class ClientTests : IrControllerTest
    {
        /// <summary>
        /// A new client for each test instance; since it holds credentials, a token set in one test
        /// does not carry into another.
        /// </summary>
        private readonly IrControllerApi api = CreateClient();

        [Fact]
        public void ManageArduino_IsListedByGetArduinos()
        {
            Assert.True(api.Arduino.ManageArduino(new ArduinoModel { Name = "Kitchen", Ip = "127.0.0.1:8081" }));

            Assert.Contains(api.Arduino.GetArduinos(), x => x.Name == "Kitchen" && x.Ip == "127.0.0.1:8081" && x.DevicesCount == 0);
        }

        [Fact]
        public void RemoveArduino_WithDevices_ReturnsItsMessage()
        {
            // Seeded Arduino 1 has devices, so removal answers with this text and deletes nothing;
            // the list still has one entry.
            Assert.Equal("Arduino contain Devices, please remove codes first", api.Arduino.RemoveArduino(1));
            Assert.Single(api.Arduino.GetArduinos());
        }

        [Fact]
        public void ManageDevice_StoresItsArduino()
        {
            Assert.True(api.Device.ManageDevice(new DeviceModel { Name = "Lamp", DeviceTemplateId = 2, DeviceArduinoId = 1 }));
            var id = api.Device.GetDevices().Single(x => x.Name == "Lamp").Id;

            var device = api.Device.GetDevice(id);

            // Reading the device back must also give its Arduino's seeded name.
            Assert.Equal((1, "Arduino Obyvak", 2), (device.DeviceArduinoId, device.DeviceArduinoName, device.DeviceTemplateId));
        }

        [Fact]
        public void ChangePassword_UnderLoginToken_ChecksOldPasswordAndStoresNew()
        {
            // ChangePassword's model has no username, so the token from Login, set as the client's
            // credentials, is what ties the change to admin.
            api.Credentials = new TokenCredentials(api.User.Login(new LoginModel { Username = "admin", Password = "admin" }).Token);

            // A wrong old password gives a null token and keeps the stored password, as the next
            // call with admin still succeeds.
            Assert.Null(api.User.ChangePassword(new NewPasswordModel { OldPassword = "wrong", Password = "secret" }).Token);
            var changed = api.User.ChangePassword(new NewPasswordModel { OldPassword = "admin", Password = "secret" });

            Assert.False(string.IsNullOrWhiteSpace(changed.Token));
            Assert.Null(api.User.Login(new LoginModel { Username = "admin", Password = "admin" }).Token);
            Assert.Equal("admin", api.User.Login(new LoginModel { Username = "admin", Password = "secret" }).Username);
        }
    }
}
