/*
 * One date of a guide response, with its entries read from the JSON key guide.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace OpenNOSClient
{
    public class GuideResult
    {
        public DateTime Date { get; set; }

        [JsonProperty("guide")]
        public IEnumerable<GuideItem> GuideItems { get; set; }

    }
}
