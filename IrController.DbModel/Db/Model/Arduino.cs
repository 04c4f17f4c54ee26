/*
 * Entity for an Arduino with a Name, an Ip and its Devices; InverseProperty pairs the list with
 * each Device's Arduino navigation, and the constructor starts it empty, not null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace IrController.DbModel.Db.Model
{
    public class Arduino
    {
        public Arduino()
        {
            Devices = new List<Device>();
        }
        public int Id { get; set; }
        public string Name { get; set; }
        public string Ip { get; set; }
        [InverseProperty("Arduino")]
        public List<Device> Devices { get; set; }
    }
}
