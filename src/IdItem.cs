/*
 * Base item holding an id and the JSON "type" value as ItemType.
 */
using Newtonsoft.Json;

namespace OpenNOSClient
{
    [JsonObject]
    public abstract class IdItem
    {
        public string Id { get; set; }

        [JsonProperty("type")]
        public string ItemType { get; set; }
    }
}
