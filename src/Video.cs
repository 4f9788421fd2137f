/*
 * Video item with an embed code from its base and three thumbnail sizes, read from the keys
 * thumbnail_xs, thumbnail_s and thumbnail_m.
 */
using Newtonsoft.Json;

namespace OpenNOSClient
{
    public class Video : MultimediaItem
    {
        public Video() { }

        [JsonProperty("thumbnail_xs")]
        public string ThumbnailXS { get; set; }

        [JsonProperty("thumbnail_s")]
        public string ThumbnailS { get; set; }

        [JsonProperty("thumbnail_m")]
        public string ThumbnailM { get; set; }
    }
}
