/*
 * Entity for a device type shared by many devices, offering functions through
 * Device_Templates_x_Functions join rows; both lists start empty.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace IrController.DbModel.Db.Model
{
    public class DeviceTemplate
    {
        public DeviceTemplate()
        {
            DeviceFunctions = new List<Device_Templates_x_Functions>();
            Devices = new List<Device>();
        }

        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }
        public string Name { get; set; }
        public string Accessory { get; set; }
        public string Service { get; set; }

        [InverseProperty("DeviceTemplate")]
        public virtual List<Device> Devices { get; set; }

        /// <summary>
        /// Holds join rows, not functions; reach each function through its DeviceFunction
        /// reference.
        /// </summary>
        [InverseProperty("DeviceTemplate")]
        public virtual List<Device_Templates_x_Functions> DeviceFunctions { get; set; }
    }
}
