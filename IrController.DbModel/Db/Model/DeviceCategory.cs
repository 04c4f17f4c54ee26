/*
 * Entity with an integer key, a name and a code string; its DeviceFunctions list pairs with each
 * DeviceFunction's DeviceCategory navigation and starts empty, not null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace IrController.DbModel.Db.Model
{
    public class DeviceCategory
    {
        public DeviceCategory()
        {
            DeviceFunctions = new List<DeviceFunction>();
        }

        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }
        public string Name { get; set; }
        public string CodeString { get; set; }

        [InverseProperty("DeviceCategory")]
        public virtual List<DeviceFunction> DeviceFunctions { get; set; }
    }
}
