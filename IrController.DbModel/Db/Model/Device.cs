/*
 * Entity for a controlled device that owns its IR codes, may be assigned to an Arduino and must
 * reference a device template.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace IrController.DbModel.Db.Model
{
    public class Device
    {

        public Device()
        {
            // Starts with an empty list so codes can be added to a new device without a null
            // check.
            Codes = new List<Code>();
        }

        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }
        public string Name { get; set; }
        [InverseProperty("Device")]
        public ICollection<Code> Codes { get; set; }
        public int? ArduinoId { get; set; }
        [ForeignKey("ArduinoId")]
        [InverseProperty("Devices")]
        public virtual Arduino Arduino { get; set; }
   

        public int DeviceTemplateId { get; set; }
        [ForeignKey("DeviceTemplateId")]
        [InverseProperty("Devices")]
        public virtual DeviceTemplate DeviceTemplate { get; set; }

    }
}
