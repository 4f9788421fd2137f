/*
 * One broadcast in a radio or TV guide: channel icon, code and name from snake case keys, start
 * and end times, genre.
 */
using System;
using Newtonsoft.Json;

namespace OpenNOSClient
{
    public class GuideItem : TitleDescriptionItem
    {
        [JsonProperty("channel_icon")]
        public string ChannelIcon { get; set; }

        [JsonProperty("channel_code")]
        public string ChannelCode { get; set; }

        [JsonProperty("channel_name")]
        public string ChannelName { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public string Genre { get; set; }
    }
}
