/*
 * Defines the JSON shape of an HttpPushRgb light accessory, whose Switch, Brightness and Color
 * parts DeviceRepository fills by reflection.
 */
using Newtonsoft.Json;
namespace IrController.Repository.Models.Addons.HttpRgbPushModel
{
    public class Accessory
    {
        [JsonProperty("name")]
        public string Name { get; set; }
        /// <summary>
        /// Switch, Brightness and Color must keep names equal to the device category names, since
        /// reflection finds them by name.
        /// </summary>
        [JsonProperty("switch", NullValueHandling = NullValueHandling.Ignore)]
        public Switch Switch { get; set; }
        [JsonProperty("brightness", NullValueHandling = NullValueHandling.Ignore)]
        public Brightness Brightness { get; set; }
        [JsonProperty("color", NullValueHandling = NullValueHandling.Ignore)]
        public Color Color { get; set; }
        [JsonProperty("accessory")]
        public string AccessoryString = "HttpPushRgb";
        [JsonProperty("service")]
        public string Service = "Light";
        [JsonProperty("timeout", NullValueHandling = NullValueHandling.Ignore)]
        public int timeout = 3000;
    }
}
