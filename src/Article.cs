/*
 * Article item from the API, adding three thumbnail fields read from snake case JSON keys.
 */
using Newtonsoft.Json;

namespace OpenNOSClient
{
    public class Article : BaseItem
    {
        [JsonProperty("thumbnail_xs")]
        public string ThumbnailXS { get; set; }

        [JsonProperty("thumbnail_s")]
        public string ThumbnailS { get; set; }

        [JsonProperty("thumbnail_m")]
        public string ThumbnailM { get; set; }
    }
}
