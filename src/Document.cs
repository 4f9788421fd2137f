/*
 * Search result entry: inherited item fields plus a score, category, subcategory and thumbnail.
 */
using Newtonsoft.Json;

namespace OpenNOSClient
{
    public class Document : BaseItem
    {
        public float Score { get; set; }
        public string Category { get; set; }
        public string Subcategory { get; set; }
        public string Thumbnail { get; set; }
    }
}
