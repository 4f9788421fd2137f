/*
 * Top-level response envelope, where each request fills only the key for its kind. The latest and
 * guide keys hold nested lists, and the client passes the first inner list, or null, to its
 * callback.
 */
using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace OpenNOSClient
{
    public class OpenNOSResponse
    {
        [JsonProperty("latest_article")]
        public ReadOnlyCollection<ReadOnlyCollection<Article>> LatestArticles { get; set; }
        [JsonProperty("latest_audio")]
        public ReadOnlyCollection<ReadOnlyCollection<Audio>> LatestAudio { get; set; }
        [JsonProperty("latest_video")]
        public ReadOnlyCollection<ReadOnlyCollection<Video>> LatestVideo { get; set; }
        [JsonProperty("search")]
        public ReadOnlyCollection<SearchResult> SearchResults { get; set; }
        [JsonProperty("guide")]
        public ReadOnlyCollection<ReadOnlyCollection<GuideResult>> GuideResults { get; set; }
    }
}
