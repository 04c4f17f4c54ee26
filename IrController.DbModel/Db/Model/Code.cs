/*
 * Entity for one stored IR command (protocol, address, command) that must belong to a device and
 * may map to a device function; InverseProperty pairs each reference with the Codes collection on
 * the other type.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace IrController.DbModel.Db.Model
{
    public class Code
    {
        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }
        public string Name { get; set; }
        public string IrProtocol { get; set; }
        public string SAddress { get; set; }
        public string IrCommand { get; set; }

        public int DeviceId { get; set; }
        public string Status { get; set; }
        [ForeignKey("DeviceId")]
        [InverseProperty("Codes")]
        public virtual Device Device { get; set; }

        /// <summary>
        /// Nullable, so a code can exist without any function.
        /// </summary>
        public int? DeviceFunctionId { get; set; }
        [ForeignKey("DeviceFunctionId")]
        [InverseProperty("Codes")]
        public virtual DeviceFunction DeviceFunction { get; set; }
    }
}
