/*
 * JSON part for on and off: the one-string constructor stores the status URL, while powerOn and
 * powerOff are filled by reflection and checked before a warning is set.
 */
using Newtonsoft.Json;
namespace IrController.Repository.Models.Addons.HttpRgbPushModel
{
    public class Switch
    {
        public Switch(string url)
        {
            status = url;
        }
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public string status { get; set; }
        [JsonProperty("powerOn", NullValueHandling = NullValueHandling.Ignore)]
        public string powerOn { get; set; }
        [JsonProperty("powerOff", NullValueHandling = NullValueHandling.Ignore)]
        public string powerOff { get; set; }
    }
}
