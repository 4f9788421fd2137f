/*
 * Checks what the library does before any request leaves the process: Create rejects an empty or
 * null key, and the guide methods throw on a lone start or end date without calling back. A
 * subclass exposes the guide path builder so the exact path can be compared with the expected one.
 * The serializer test writes an article, checks the indentation and the JSON names, and reads it
 * back through both Deserialize overloads.
 */
using System;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using Xunit;

namespace OpenNOSClient.Tests
{
    /// <summary>
    /// What the library does before any request is sent.
    /// </summary>
    public class ClientTests
    {
        [Fact]
        public void CreateRejectsAMissingKey()
        {
            Assert.Throws<ArgumentException>(() => OpenNOSRestClient.Create(""));
            Assert.Throws<ArgumentException>(() => OpenNOSRestClient.Create(null));
        }

        [Fact]
        public void GuideRejectsALoneDateBeforeAnyRequest()
        {
            IOpenNOSRestClientAsync client = OpenNOSRestClient.Create("key");
            bool called = false;
            // Only one of the two dates is given in each call. The throw is synchronous, so
            // Assert.Throws sees it, and called staying false shows that the callback never ran.
            Assert.Throws<ArgumentException>(() => client.GetRadioGuideAsync(result => called = true, startDate: new DateTime(2011, 5, 1)));
            Assert.Throws<ArgumentException>(() => client.GetTVGuideAsync(result => called = true, endDate: new DateTime(2011, 5, 2)));
            Assert.False(called);
        }

        /// <summary>
        /// Derives from the base client to reach GenerateGuidePath, which the public interface does
        /// not offer.
        /// </summary>
        private sealed class PathClient : OpenNOSRestClientBase
        {
            public PathClient() : base("key")
            {
            }

            public string GuidePath(DateTime? startDate, DateTime? endDate, string channel)
            {
                return GenerateGuidePath("guide/tv", startDate, endDate, channel);
            }
        }

        [Fact]
        public void GuidePathPutsOneSlashBeforeTheChannel()
        {
            var client = new PathClient();
            // Without dates the channel follows "output/json" directly. With dates it follows the
            // end date. Either way exactly one slash comes before "channel", and the dates are
            // written as yyyy-MM-dd.
            Assert.Equal("guide/tv/key/key/output/json/channel/npo", client.GuidePath(null, null, "npo"));
            Assert.Equal("guide/tv/key/key/output/json/start/2011-05-01/end/2011-05-02/channel/npo", client.GuidePath(new DateTime(2011, 5, 1), new DateTime(2011, 5, 2), "npo"));
        }

        [Fact]
        public void SerializerWritesIndentedJsonUnderTheAttributeNamesAndReadsItBack()
        {
            var serializer = new OpenNOSJsonSerializer();
            var article = new Article
            {
                Id = "a1",
                ItemType = "article",
                Title = "Title",
                Published = new DateTime(2011, 5, 2, 9, 15, 0),
                LastUpdate = new DateTime(2011, 5, 2, 10, 0, 0),
                Keywords = new ReadOnlyCollection<string>(new[] { "politiek", "begroting" }),
                ThumbnailS = "s.jpg",
            };

            string json = serializer.Serialize(article, typeof(Article));

            // The carriage returns are removed so the check holds for both line endings. The
            // leading newline and two spaces prove indented output and the "thumbnail_s" name.
            Assert.Contains("\n  \"thumbnail_s\": \"s.jpg\"", json.Replace("\r", ""));
            Assert.Contains("\"last_update\": \"2011-05-02T10:00:00\"", json);
            Assert.Contains("\"type\": \"article\"", json);
            foreach (Article read in new[] { serializer.Deserialize<Article>(json), (Article)serializer.Deserialize(json, typeof(Article)) })
            {
                // Both objects are compared through their default Newtonsoft output, so every
                // serialized property must survive the round trip.
                Assert.Equal(JsonConvert.SerializeObject(article), JsonConvert.SerializeObject(read));
            }
            Assert.Throws<ArgumentException>(() => new OpenNOSJsonSerializer(null));
        }
    }
}
