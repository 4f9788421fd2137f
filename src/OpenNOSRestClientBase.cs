using System;
using System.Globalization;
using System.Linq;
using Hammock;
using Hammock.Serialization;
using Newtonsoft.Json;

namespace OpenNOSClient
{
    /// <summary>
    /// Base class that checks input values and instantiates <see cref="RestClient"/>. Also includes helper methods.
    /// </summary>
    public class OpenNOSRestClientBase
    {
        /// <summary>
        /// The API key is embedded as a path segment in every generated URL rather than sent as a
        /// header.
        /// </summary>
        private readonly string key;
        private readonly RestClient client;
        /// <summary>
        /// Gets the wrapped rest client instance from Hammock.
        /// </summary>
        protected RestClient Client
        {
            get
            {
                return client;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenNOSRestClientBase"/> class.
        /// </summary>
        /// <param name="key">The OpenNOS API key.</param>
        protected OpenNOSRestClientBase(string key)
        {
            // An empty key fails here, at construction, instead of surfacing later as a failed
            // request inside a callback.
            if (string.IsNullOrEmpty(key)) { throw new ArgumentException("OpenNOS API key is missing"); }

            // Unknown JSON members are skipped so that extra fields in a response do not stop
            // parsing. Null values leave the property at its default.
            var jsonSettings = new JsonSerializerSettings
            {
                MissingMemberHandling = MissingMemberHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Include,
            };

            var serializer = new OpenNOSJsonSerializer(jsonSettings);

            // All request paths are relative to this authority and version, so a path like
            // "latest/article/..." is requested under the "v1" segment.
            client = new RestClient
            {
                Authority = "http://open.nos.nl",
                VersionPath = "v1",
                Deserializer = serializer
            };

            this.key = key;
        }

        /// <summary>
        /// Generates a url with specified category
        /// </summary>
        /// <param name="requestType">Requesttype: guide/tv, guide/radio, latest/article, latest/audio, latest/video</param>
        /// <param name="category">The category to fetch.</param>
        /// <returns>A url string.</returns>
        protected string GeneratePath(string requestType, OpenNOSCategory category)
        {
            // The category enum name is lowercased, so OpenNOSCategory.Nieuws becomes "nieuws", as
            // in "latest/article/key/K/output/json/category/nieuws".
            return string.Format(CultureInfo.InvariantCulture, "{0}/key/{1}/output/json/category/{2}", requestType, key, category.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Generates a url with credentials.
        /// </summary>
        /// <param name="requestType">Requesttype: search/query</param>
        /// <returns>A url string.</returns>
        protected string GeneratePath(string requestType)
        {
            // The result ends with a slash, so callers append further segments without a leading
            // slash.
            return string.Format(CultureInfo.InvariantCulture, "{0}/key/{1}/output/json/", requestType, key);
        }

        /// <summary>
        /// Generates a url with searchtype and query.
        /// </summary>
        /// <param name="query">The query to search for.</param>
        /// <returns>A url string.</returns>
        protected string GenerateQueryPath(string query)
        {
            // The query is escaped into one path segment, slashes, question marks and hash signs
            // included.
            return string.Format(CultureInfo.InvariantCulture, "{0}/key/{1}/output/json/q/{2}", OpenNOSRequestTypes.Query, key, Uri.EscapeDataString(query));
        }

        /// <summary>
        /// Builds a guide path from a guide request type. The date range is added only when both
        /// dates are present. Callers enforce that both or neither are given.
        /// </summary>
        protected string GenerateGuidePath(string guide, DateTime? startDate, DateTime? endDate, string channel)
        {
            string guidePath = GeneratePath(guide);

            if (startDate.HasValue && endDate.HasValue)
            {
                // There is no leading slash because GeneratePath already ends with one, giving for
                // example ".../output/json/start/2011-05-01/end/2011-05-02".
                guidePath += string.Format(CultureInfo.InvariantCulture, "start/{0}/end/{1}", FormatDate(startDate.Value), FormatDate(endDate.Value));
            }
            // A null channel leaves the path unfiltered. An empty string still appends the channel
            // segment.
            if (channel != null)
            {
                guidePath = guidePath.TrimEnd('/') + "/channel/" + channel;
            }
            return guidePath;
        }

        /// <summary>
        /// The invariant culture keeps the date digits and separators the same whatever the phone's
        /// regional settings are.
        /// </summary>
        protected static string FormatDate(DateTime date)
        {
            return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}
