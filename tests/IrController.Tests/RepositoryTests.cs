using IrController.Model;
using IrController.Model.User;
using IrController.Repository;
using IrController.Repository.Factories;
using System.Linq;
using Xunit;

namespace IrController.Tests
{
    public class RepositoryTests : IrControllerTest
    {
        private readonly IrControllerContextFactory factory = new IrControllerContextFactory();

        [Fact]
        public void Login_GivesTokenToSeededAdmin_AndNoneForWrongPassword()
        {
            var users = new UserRepository(factory);

            var admin = users.Login(new LoginModel { Username = "admin", Password = "admin" });
            var wrong = users.Login(new LoginModel { Username = "admin", Password = "nimda" });

            Assert.False(string.IsNullOrWhiteSpace(admin.Token));
            Assert.Equal("admin", admin.Username);
            Assert.Null(wrong.Token);
        }

        [Fact]
        public void ReportedCode_IsMissing_UntilItBecomesCodeOfDevice()
        {
            var codes = new CodeRepository(factory);

            Assert.True(codes.GetNewCode("SONY", "77", "88"));
            var missing = Assert.Single(codes.GetAllMissingCodes());
            Assert.Equal(("SONY", "77", "88"), (missing.IrProtocol, missing.Saddress, missing.IrCommand));

            missing.Name = "Volume";
            missing.DeviceId = 2;
            Assert.True(codes.ManageMissingCode(missing));

            Assert.Empty(codes.GetAllMissingCodes());
            Assert.Contains(codes.GetCoddesByDevice(2), x => x.Name == "Volume" && x.IrCommand == "88");
        }

        [Fact]
        public void EditedDevice_KeepsItsCodes()
        {
            var devices = new DeviceRepository(factory);
            var device = devices.GetDevice(2);
            device.Name = "Renamed";

            Assert.True(devices.ManageDevice(device));

            var saved = devices.GetDevice(2);
            Assert.Equal("Renamed", saved.Name);
            Assert.Equal(new[] { 3, 4, 5 }, saved.Codes.Select(x => x.Id).OrderBy(x => x));
        }

        [Fact]
        public void RemoveDevice_RefusesDeviceWithCodes_AndRemovesOneWithout()
        {
            var devices = new DeviceRepository(factory);
            Assert.True(devices.ManageDevice(new DeviceModel { Name = "Empty", DeviceTemplateId = 1 }));
            var empty = devices.GetDevices().Single(x => x.Name == "Empty");

            Assert.Equal("Device contain Codes, please remove codes first", devices.RemoveDevice(1));
            Assert.Equal("", devices.RemoveDevice(empty.Id));
            Assert.Equal(new[] { 1, 2 }, devices.GetDevices().Select(x => x.Id));
        }
    }
}
