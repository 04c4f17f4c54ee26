/*
 * Defines the Entity Framework Core context for the app's tables and seeds a starting data set
 * through HasData. Migrations therefore insert a default user, three categories, four functions,
 * three templates with their function links, one Arduino, two devices and five codes. The seed
 * rows reference each other by explicit integer keys, so categories, functions, templates and
 * devices must keep their ids for the rows that point at them. The context takes its provider and
 * connection from the options it is given.
 */
using IrController.DbModel.Db.Model;
using Microsoft.EntityFrameworkCore;

namespace IrController.DbModel.Db
{
    public class IrControllerContext : DbContext
    {
        /// <summary>
        /// Options, including provider and connection string, come from the caller; the context
        /// configures none itself.
        /// </summary>
        public IrControllerContext(DbContextOptions<IrControllerContext> options)
           : base(options)
        {
        }
        public DbSet<Device> Devices { get; set; }
        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<Code> Codes { get; set; }
        public virtual DbSet<MissingCode> MissingCodes { get; set; }
        public virtual DbSet<Arduino> Arduinos { get; set; }
        public virtual DbSet<Log> Logs { get; set; }
        public virtual DbSet<DeviceFunction> DeviceFunctions { get; set; }
        public virtual DbSet<DeviceTemplate> DeviceTemplates { get; set; }
        public virtual DbSet<Device_Templates_x_Functions> Device_Templates_x_Functions { get; set; }
        public virtual DbSet<DeviceCategory> DeviceCategories { get; set; }

        /// <summary>
        /// HasData rows need explicit key values, and EF Core diffs them against the model
        /// snapshot, so editing or removing a seeded row here produces a migration that updates or
        /// deletes it.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Seeds one User with a fixed Guid key, the Password value stored exactly as written
            // and an empty Token.
            modelBuilder.Entity<User>().HasData(
                new User { Id = new System.Guid("6f1c2d3e-0a4b-4c5d-8e9f-a0b1c2d3e4f5"), Username = "admin", Password = "F7xFJTAtlsBmyztCxrUVgKmW7sMCZBnO8zmr9CdVmge=", Token = "" }
                );

            modelBuilder.Entity<DeviceCategory>().HasData(
                new DeviceCategory { Id = 1, CodeString = "switch", Name = "Switch" },
                new DeviceCategory { Id = 2, CodeString = "brightness", Name = "Brightness" },
                new DeviceCategory { Id = 3, CodeString = "color", Name = "Color" }
                );

            // Each function belongs to a category through DeviceCategoryId. The brightness and
            // color entries share CodeString "url" and carry a %s placeholder in Url, while the
            // two switch entries fix value to 1 or 0.
            modelBuilder.Entity<DeviceFunction>().HasData(
                new DeviceFunction { Id = 1, CodeString = "powerOn", Name = "On", DeviceCategoryId = 1, Url = "/Code/SetSwitch?value=1"  },
                new DeviceFunction { Id = 2, CodeString = "powerOff", Name = "Off", DeviceCategoryId = 1, Url = "/Code/SetSwitch?value=0" },
                new DeviceFunction { Id = 3, CodeString = "url", Name = "Set Brightness", DeviceCategoryId = 2, Url = "/Code/SetBrightness?value=%s" },
                new DeviceFunction { Id = 4, CodeString = "url", Name = "Set Color", DeviceCategoryId = 3, Url = "/Code/SetColor?value=%s" }
                
                );

            modelBuilder.Entity<DeviceTemplate>().HasData(
                 new DeviceTemplate { Id = 1, Name = "Simple Light", Accessory = "HttpPushRgb", Service = "Light" },
                  new DeviceTemplate { Id = 2, Name = "Brighness Light", Accessory = "HttpPushRgb", Service = "Light" },
                  new DeviceTemplate { Id = 3, Name = "Color Light", Accessory = "HttpPushRgb", Service = "Light" }
                );

            // Join rows give each template its function set: template 1 gets functions 1–2,
            // template 2 gets 1–3 and template 3 gets 1–4.
            modelBuilder.Entity<Device_Templates_x_Functions>().HasData(
                 new Device_Templates_x_Functions { Id = 1, DeviceFunctionId = 1, DeviceTemplateId = 1 },
                   new Device_Templates_x_Functions { Id = 2, DeviceFunctionId = 2, DeviceTemplateId = 1 },

                  new Device_Templates_x_Functions { Id = 3, DeviceFunctionId = 1, DeviceTemplateId = 2 },
                    new Device_Templates_x_Functions { Id = 4, DeviceFunctionId = 2, DeviceTemplateId = 2 },
                    new Device_Templates_x_Functions { Id = 5, DeviceFunctionId = 3, DeviceTemplateId = 2 },

                  new Device_Templates_x_Functions { Id = 6, DeviceFunctionId = 1, DeviceTemplateId = 3 },
                    new Device_Templates_x_Functions { Id = 7, DeviceFunctionId = 2, DeviceTemplateId = 3 },
                    new Device_Templates_x_Functions { Id = 8, DeviceFunctionId = 3, DeviceTemplateId = 3 },
                    new Device_Templates_x_Functions { Id = 9, DeviceFunctionId = 4, DeviceTemplateId = 3 }

                );

            modelBuilder.Entity<Arduino>().HasData(
                 new Arduino { Id = 1, Name = "Arduino Obyvak", Ip = "192.168.0.1" }
                );

            // Both devices point at Arduino 1. Device 2 uses template 2, which includes function
            // 3, so it can have a code for that function below.
            modelBuilder.Entity<Device>().HasData(
                new Device { Id = 1, Name = "Hlavni svetlo", ArduinoId = 1, DeviceTemplateId = 1 },
                new Device { Id = 2, Name = "Stmivaci svetlo", ArduinoId = 1, DeviceTemplateId = 2 }
            );

            // Each code pairs a device with one of its template's functions; for example, code 5
            // links device 2 to function 3.
            modelBuilder.Entity<Code>().HasData(
                new Code { Id = 1, Name = "Rozsviceni", IrCommand = "1213", SAddress = "12312", DeviceId = 1, DeviceFunctionId = 1, IrProtocol = "NEC" },
                new Code { Id = 2, Name = "Zhasnuti", IrCommand = "1213", SAddress = "12312", DeviceId = 1, DeviceFunctionId = 2, IrProtocol = "NEC" },
                new Code { Id = 3, Name = "Rozsviceni", IrCommand = "1213", SAddress = "12312", DeviceId = 2, DeviceFunctionId = 1, IrProtocol = "NEC" },
                new Code { Id = 4, Name = "Zhasnuti", IrCommand = "1213", SAddress = "12312", DeviceId = 2, DeviceFunctionId = 2, IrProtocol = "NEC" },
                new Code { Id = 5, Name = "Stmivani", IrCommand = "1213", SAddress = "12312", DeviceId = 2, DeviceFunctionId = 3, IrProtocol = "NEC" }
            );


        }
    }
}
