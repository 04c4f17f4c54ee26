/*
 * Entity for a function that belongs to one device category, linked to device templates through
 * Device_Templates_x_Functions join rows and to the IR codes that trigger it; both collections
 * start empty.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace IrController.DbModel.Db.Model
{
    /// <summary>
    /// Represent a function, like On, Off, Set Temperature etc
    /// </summary>
    public class DeviceFunction
    {
        public DeviceFunction()
        {
            DeviceFunctions = new List<Device_Templates_x_Functions>(); 
            Codes = new List<Code>(); 
        }

        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }

        public string Name { get; set; }
        public string CodeString { get; set; }
        /// <summary>
        /// Non-nullable foreign key, so every function needs a category row.
        /// </summary>
        public int DeviceCategoryId { get; set; }
        public string Url { get; set; } 
       
        [ForeignKey("DeviceCategoryId")]
        [InverseProperty("DeviceFunctions")]
        public virtual DeviceCategory DeviceCategory { get; set; }

        /// <summary>
        /// Despite its name, this holds join rows, one per template offering this function, not
        /// other functions.
        /// </summary>
        [InverseProperty("DeviceFunction")]
        public virtual List<Device_Templates_x_Functions> DeviceFunctions { get; set; }

        [InverseProperty("DeviceFunction")]
        public virtual List<Code> Codes { get; set; }
    }
}
