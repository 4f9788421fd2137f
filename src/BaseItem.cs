/*
 * Adds publish time, last update time (JSON key last_update), link and keywords to the inherited
 * title, description, id and type.
 */
using System;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace OpenNOSClient
{
    public abstract class BaseItem : TitleDescriptionItem
    {
        public DateTime Published { get; set; }
        [JsonProperty("last_update")]
        public DateTime LastUpdate { get; set; }
        public string Link { get; set; }
        public ReadOnlyCollection<string> Keywords { get; set; }
    }
}
