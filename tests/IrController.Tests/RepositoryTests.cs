/*
 * Tests the repositories directly, each built on a shared context factory: logins and password
 * changes, codes reported by an Arduino becoming codes of a device, and saving or removing devices
 * with their codes.
 */
using IrController.Model;
using IrController.Model.User;
using IrController.Repository;
using IrController.Repository.Factories;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading;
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
            // An empty username gets no token either, even with the right password.
            Assert.Null(users.Login(new LoginModel { Username = "", Password = "admin" }).Token);
        }

        [Fact]
        public void ChangePassword_SaltsEachHash()
        {
            var users = new UserRepository(factory);
            // ChangePassword's model has no username, so the test names admin through the current
            // thread's principal.
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("admin"), null);
            // Reads the stored password straight from a new context; Single holds because the seed
            // has one user.
            string StoredPassword() { using (var context = CreateContext()) { return context.Users.Single().Password; } }

            Assert.NotNull(users.ChangePassword(new NewPasswordModel { OldPassword = "admin", Password = "secret" }).Token);
            var first = StoredPassword();
            // Setting the same password again must still store a different value, so each hash
            // carries its own salt.
            Assert.NotNull(users.ChangePassword(new NewPasswordModel { OldPassword = "secret", Password = "secret" }).Token);

            Assert.NotEqual(first, StoredPassword());
            Assert.Equal("admin", users.Login(new LoginModel { Username = "admin", Password = "secret" }).Username);
        }

        [Fact]
        public void ReportedCode_IsMissing_UntilItBecomesCodeOfDevice()
        {
            var codes = new CodeRepository(factory);

            Assert.True(codes.GetNewCode("SONY", "77", "88"));
            // Assert.Single also returns the one missing code so the test can fill it in.
            var missing = Assert.Single(codes.GetAllMissingCodes());
            Assert.Equal(("SONY", "77", "88"), (missing.IrProtocol, missing.Saddress, missing.IrCommand));

            // With a name and device 2, saving through ManageMissingCode must take it off the
            // missing list and add it to that device's codes.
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
            // Seeded device 2 owns codes 3, 4 and 5; saving it with only a new name must keep all
            // three.
            var device = devices.GetDevice(2);
            device.Name = "Renamed";

            Assert.True(devices.ManageDevice(device));

            var saved = devices.GetDevice(2);
            Assert.Equal("Renamed", saved.Name);
            Assert.Equal(new[] { 3, 4, 5 }, saved.Codes.Select(x => x.Id).OrderBy(x => x));
        }

        [Fact]
        public void NewDevice_TakesItsSelectedCodes()
        {
            var devices = new DeviceRepository(factory);

            // A new device given code 5 by id alone must afterwards list just that code.
            Assert.True(devices.ManageDevice(new DeviceModel { Name = "Lamp", DeviceTemplateId = 2, Codes = new List<CodeSimpleModel> { new CodeSimpleModel { Id = 5 } } }));

            var lamp = devices.GetDevices().Single(x => x.Name == "Lamp");
            Assert.Equal(new[] { 5 }, devices.GetDevice(lamp.Id).Codes.Select(x => x.Id));
        }

        [Fact]
        public void RemoveDevice_RefusesDeviceWithCodes_AndRemovesOneWithout()
        {
            var devices = new DeviceRepository(factory);
            Assert.True(devices.ManageDevice(new DeviceModel { Name = "Empty", DeviceTemplateId = 1 }));
            var empty = devices.GetDevices().Single(x => x.Name == "Empty");

            // Seeded device 1 has codes, so removal returns this text; a removal that succeeds
            // returns an empty string.
            Assert.Equal("Device contain Codes, please remove codes first", devices.RemoveDevice(1));
            Assert.Equal("", devices.RemoveDevice(empty.Id));
            // Only the two seeded devices remain, so the empty one was deleted.
            Assert.Equal(new[] { 1, 2 }, devices.GetDevices().Select(x => x.Id));
        }
    }
}
