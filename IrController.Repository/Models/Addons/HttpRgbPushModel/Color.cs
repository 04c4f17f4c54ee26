/*
 * JSON part for color: the one-string constructor, which Activator.CreateInstance calls, stores
 * the status URL, and url is left for reflection.
 */
using Newtonsoft.Json;
namespace IrController.Repository.Models.Addons.HttpRgbPushModel
{
    public class Color
    {
        public Color(string url)
        {
            status = url;
        }
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public string status { get; set; }
        [JsonProperty("url", NullValueHandling = NullValueHandling.Ignore)]
        public string url { get; set; }
    }
}
