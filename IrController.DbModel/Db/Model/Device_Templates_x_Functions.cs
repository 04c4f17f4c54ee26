/*
 * Join entity giving the many-to-many link between device templates and device functions; each row
 * holds one template and one function, and both foreign keys are required.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace IrController.DbModel.Db.Model
{
    public class Device_Templates_x_Functions
    {
        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }

        public int DeviceTemplateId { get; set; }
        [ForeignKey("DeviceTemplateId")]
        [InverseProperty("DeviceFunctions")]
        public virtual DeviceTemplate DeviceTemplate { get; set; }

        public int DeviceFunctionId { get; set; }
        [ForeignKey("DeviceFunctionId")]
        [InverseProperty("DeviceFunctions")]
        public virtual DeviceFunction DeviceFunction { get; set; }
    }
}
