/*
 * A keyword tag with its count, from a search result.
 */
using Newtonsoft.Json;

namespace OpenNOSClient
{
    public class Related
    {
        public string Tag { get; set; }

        public int Count { get; set; }
    }
}
