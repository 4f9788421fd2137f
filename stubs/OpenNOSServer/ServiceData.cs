// Stand-in for the OpenNOS v1 service, which cannot be reached here: the answers, made from the data file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;

namespace OpenNOSServer
{
    /// <summary>
    /// Answers /v1/{type}/{subtype}/key/{key}/output/json/{name}/{value}... from the data file's
    /// "article", "audio", "video", "radio" and "tv" arrays.
    /// </summary>
    public class ServiceData
    {
        private static readonly string[] searchedKinds = { "article", "audio", "video" };
        private readonly JsonNode data;

        public ServiceData(JsonNode data)
        {
            this.data = data;
        }

        public async Task Answer(HttpContext context)
        {
            // The raw target, as Kestrel decodes an escaped slash in a proxy-form path.
            string path = new Uri(new Uri("http://localhost/"), context.Features.Get<IHttpRequestFeature>().RawTarget).AbsolutePath;
            JsonNode answer = Find(path.Split('/', StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray());
            if (answer == null)
            {
                context.Response.StatusCode = StatusCodes.Status404NotFound;
                return;
            }
            context.Response.ContentType = "application/json";
            await context.Response.WriteAsync(answer.ToJsonString());
        }

        private JsonNode Find(string[] segments)
        {
            if (segments.Length < 7 || segments.Length % 2 == 0 || segments[0] != "v1" || segments[3] != "key" || segments[5] != "output" || segments[6] != "json")
            {
                return null;
            }
            var values = new Dictionary<string, string>();
            for (int i = 7; i < segments.Length; i += 2)
            {
                values[segments[i]] = segments[i + 1];
            }
            string kind = segments[2];
            switch (segments[1] + "/" + kind)
            {
                case "latest/article":
                case "latest/audio":
                case "latest/video":
                    return values.TryGetValue("category", out string category) ? Latest(kind, category) : null;
                case "search/query":
                    return values.TryGetValue("q", out string query) ? Search(query) : null;
                case "guide/radio":
                case "guide/tv":
                    return Guide(kind, values);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The items of one kind in one category, newest first.
        /// </summary>
        private JsonNode Latest(string kind, string category)
        {
            var items = data[kind].AsArray()
                .Where(item => (string)item["category"] == category)
                .OrderByDescending(item => (string)item["published"], StringComparer.Ordinal)
                .Select(item => item.DeepClone());
            return new JsonObject { ["latest_" + kind] = new JsonArray(new JsonArray(items.ToArray())) };
        }

        /// <summary>
        /// The items whose title, description or keywords hold the query, best score first, and
        /// the tags of those items, most frequent first.
        /// </summary>
        private JsonNode Search(string query)
        {
            var documents = new List<JsonNode>();
            foreach (JsonNode item in searchedKinds.SelectMany(kind => data[kind].AsArray()))
            {
                int score = Score(item, query);
                if (score > 0)
                {
                    JsonNode document = item.DeepClone();
                    document["score"] = score;
                    document["thumbnail"] = (item["thumbnail"] ?? item["thumbnail_s"]).DeepClone();
                    documents.Add(document);
                }
            }
            documents = documents.OrderByDescending(document => (int)document["score"]).ToList();
            var tags = documents.SelectMany(document => Keywords(document))
                .GroupBy(tag => tag)
                .OrderByDescending(group => group.Count())
                .ThenBy(group => group.Key, StringComparer.Ordinal)
                .Select(group => (JsonNode)new JsonObject { ["tag"] = group.Key, ["count"] = group.Count() });
            var result = new JsonObject { ["documents"] = new JsonArray(documents.ToArray()), ["keywords"] = new JsonArray(tags.ToArray()) };
            return new JsonObject { ["search"] = new JsonArray(result) };
        }

        /// <summary>
        /// 3 for a match in the title, 2 for each matching keyword, 1 for a match in the description.
        /// </summary>
        private static int Score(JsonNode item, string query)
        {
            int score = Contains((string)item["title"], query) ? 3 : 0;
            score += Keywords(item).Count(keyword => Contains(keyword, query)) * 2;
            return score + (Contains((string)item["description"], query) ? 1 : 0);
        }

        private static bool Contains(string text, string query)
        {
            return text != null && text.Contains(query, StringComparison.OrdinalIgnoreCase);
        }

        private static IEnumerable<string> Keywords(JsonNode item)
        {
            return item["keywords"]?.AsArray().Select(keyword => (string)keyword) ?? Enumerable.Empty<string>();
        }

        /// <summary>
        /// The broadcasts of one medium, filtered by the optional start and end days and channel,
        /// one entry a day in date order, each day's broadcasts by start time.
        /// </summary>
        private JsonNode Guide(string medium, Dictionary<string, string> values)
        {
            string start = values.GetValueOrDefault("start", "");
            string end = values.GetValueOrDefault("end", "9999");
            string channel = values.GetValueOrDefault("channel");
            var days = data[medium].AsArray()
                .Where(broadcast => channel == null || (string)broadcast["channel_code"] == channel)
                .GroupBy(broadcast => ((string)broadcast["starttime"]).Substring(0, 10))
                .Where(day => string.CompareOrdinal(day.Key, start) >= 0 && string.CompareOrdinal(day.Key, end) <= 0)
                .OrderBy(day => day.Key, StringComparer.Ordinal)
                .Select(day => (JsonNode)new JsonObject
                {
                    ["date"] = day.Key,
                    ["guide"] = new JsonArray(day.OrderBy(broadcast => (string)broadcast["starttime"], StringComparer.Ordinal).Select(broadcast => broadcast.DeepClone()).ToArray()),
                });
            return new JsonObject { ["guide"] = new JsonArray(new JsonArray(days.ToArray())) };
        }
    }
}
