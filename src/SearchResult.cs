using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace OpenNOSClient
{
    /// <summary>
    /// The search documents, plus the related tags read from the "keywords" JSON member.
    /// </summary>
    public class SearchResult
    {
        /// <summary>
        /// Gets or sets the documents.
        /// </summary>
        /// <value>The documents.</value>
        public ReadOnlyCollection<Document> Documents { get; set; }

        /// <summary>
        /// Gets or sets the related.
        /// </summary>
        /// <value>The related.</value>
        [JsonProperty("keywords")]
        public ReadOnlyCollection<Related> Related { get; set; }
    }
}
