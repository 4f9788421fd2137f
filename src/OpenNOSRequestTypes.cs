/*
 * Relative API paths, one per request kind; the base client appends the key, the JSON output part
 * and a category, query or guide segment.
 */
namespace OpenNOSClient
{
    /// <summary>
    /// Available options for the OpenNOS request types.
    /// </summary>
    internal static class OpenNOSRequestTypes
    {
        public const string LatestArticles = "latest/article";
        public const string LatestAudio = "latest/audio";
        public const string LatestVideo = "latest/video";
        public const string RadioGuide = "guide/radio";
        public const string TVGuide = "guide/tv";
        public const string Query = "search/query";
    }
}
