using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace OpenNOSClient.Tests
{
    /// <summary>
    /// Starts the stand-in service on a free loopback port with the shipped data.json, and points
    /// the client's HTTP stack at it as its proxy.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        private readonly WebApplication server;

        public ServerFixture()
        {
            // Port 0 lets the system choose a free port. After StartAsync, server.Urls holds the
            // bound address, which becomes the proxy.
            server = OpenNOSServer.Program.Build(0, Path.Combine(AppContext.BaseDirectory, "data.json"));
            server.StartAsync().GetAwaiter().GetResult();
            HttpClient.DefaultProxy = new WebProxy(server.Urls.First());
        }

        public void Dispose()
        {
            // Stops the server once after the last test of the class.
            server.StopAsync().GetAwaiter().GetResult();
        }
    }

    /// <summary>
    /// Each request job, through the client that OpenNOSRestClient.Create gives a caller.
    /// </summary>
    public class RequestTests : IClassFixture<ServerFixture>
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own client.
        /// </summary>
        private readonly IOpenNOSRestClientAsync client = OpenNOSRestClient.Create("key");

        private static T Request<T>(Action<OpenNOSRestClientAsync.OpenNOSRestCallback<T>> request)
        {
            var result = new TaskCompletionSource<T>();
            request(result.SetResult);
            // A missing callback fails the test with "no callback". A null result passes through
            // for the tests that expect one.
            Assert.True(result.Task.Wait(TimeSpan.FromSeconds(20)), "no callback");
            return result.Task.Result;
        }

        [Fact]
        public void LatestArticlesOfACategoryNewestFirst()
        {
            List<Article> articles = Request<IEnumerable<Article>>(callback => client.GetLatestArticlesAsync(callback, OpenNOSCategory.Nieuws)).ToList();

            // The service sorts a category's items by their published text, newest first, so this
            // order follows the data file's timestamps.
            Assert.Equal(new[] { "a2", "a1", "a3" }, articles.Select(article => article.Id));
            Article first = articles[0];
            Assert.Equal("article", first.ItemType);
            Assert.Equal("Overstromingen in Zuid-Europa", first.Title);
            Assert.Equal(new DateTime(2011, 5, 2, 14, 30, 0), first.Published);
            Assert.Equal(new DateTime(2011, 5, 2, 15, 10, 0), first.LastUpdate);
            Assert.Equal(new[] { "weer", "europa" }, first.Keywords);
            Assert.Equal("http://example.com/img/a2_xs.jpg", first.ThumbnailXS);
            Assert.Equal("http://example.com/img/a2_s.jpg", first.ThumbnailS);
            Assert.Equal("http://example.com/img/a2_m.jpg", first.ThumbnailM);
        }

        [Fact]
        public void LatestAudioOfACategory()
        {
            List<Audio> audio = Request<IEnumerable<Audio>>(callback => client.GetLatestAudioAsync(callback, OpenNOSCategory.Nieuws)).ToList();

            Assert.Equal(new[] { "au2", "au1" }, audio.Select(item => item.Id));
            Assert.Equal("http://example.com/img/au2.jpg", audio[0].Thumbnail);
            Assert.Contains("au2.mp3", audio[0].EmbedCode);
        }

        [Fact]
        public void LatestVideoOfACategory()
        {
            List<Video> video = Request<IEnumerable<Video>>(callback => client.GetLatestVideoAsync(callback, OpenNOSCategory.Sport)).ToList();

            Assert.Equal(new[] { "v3", "v2" }, video.Select(item => item.Id));
            Assert.Equal("http://example.com/img/v3_m.jpg", video[0].ThumbnailM);
            Assert.Contains("v3.mp4", video[0].EmbedCode);
        }

        [Fact]
        public void SearchGivesMatchesBestFirstAndRelatedTags()
        {
            SearchResult result = Request<SearchResult>(callback => client.SearchContentAsync(callback, "Begroting"));

            // The service scores 3 for a title match, 2 for each matching keyword and 1 for a
            // description match, and lists documents by score, highest first. Score is read here
            // as a float.
            Assert.Equal(new[] { "a1", "au1", "v1" }, result.Documents.Select(document => document.Id));
            Assert.Equal(new[] { "article", "audio", "video" }, result.Documents.Select(document => document.ItemType));
            Assert.Equal(new[] { 6f, 5f, 3f }, result.Documents.Select(document => document.Score));
            Document audio = result.Documents[1];
            Assert.Equal("nieuws", audio.Category);
            Assert.Equal("binnenland", audio.Subcategory);
            Assert.Equal("http://example.com/img/au1.jpg", audio.Thumbnail);
            // The related tags count keywords over the matching documents only, ordered by count
            // and then by tag.
            Assert.Equal(new[] { "begroting 3", "politiek 2", "kamer 1" }, result.Related.Select(related => related.Tag + " " + related.Count));

            // The query goes as one escaped segment, and a failed request calls back with null.
            Assert.Empty(Request<SearchResult>(callback => client.SearchContentAsync(callback, "begroting/kamer?")).Documents);
            Assert.Null(Request<SearchResult>(callback => client.SearchContentAsync(callback, "")));
        }

        [Fact]
        public void RadioGuideOfADateRangeAndChannel()
        {
            List<GuideResult> days = Request<IEnumerable<GuideResult>>(callback => client.GetRadioGuideAsync(callback, new DateTime(2011, 5, 1), new DateTime(2011, 5, 2), "radio1")).ToList();

            // Both ends of the range are included, because the service keeps days whose date
            // compares between start and end inclusive.
            Assert.Equal(new[] { new DateTime(2011, 5, 1), new DateTime(2011, 5, 2) }, days.Select(day => day.Date));
            // The channel filter removes other stations. Within a day, broadcasts follow start
            // time, which is why r4 comes before r3.
            Assert.Equal(new[] { "r1", "r4", "r3" }, days.SelectMany(day => day.GuideItems).Select(item => item.Id));
            GuideItem first = days[0].GuideItems.First();
            Assert.Equal("radio1", first.ChannelCode);
            Assert.Equal("Radio 1", first.ChannelName);
            Assert.Equal("http://example.com/icon/radio1.png", first.ChannelIcon);
            Assert.Equal(new DateTime(2011, 5, 1, 7, 0, 0), first.StartTime);
            Assert.Equal(new DateTime(2011, 5, 1, 9, 0, 0), first.EndTime);
            Assert.Equal("nieuws", first.Genre);
        }

        [Fact]
        public void TVGuideWithoutArgumentsGivesEveryDayInOrder()
        {
            List<GuideResult> days = Request<IEnumerable<GuideResult>>(callback => client.GetTVGuideAsync(callback)).ToList();

            // With no dates the service uses an empty start and "9999" as the end, which span
            // every day in the data. The days come in date order, each day's broadcasts by start
            // time.
            Assert.Equal(new[] { new DateTime(2011, 5, 1), new DateTime(2011, 5, 2), new DateTime(2011, 5, 3) }, days.Select(day => day.Date));
            Assert.Equal(new[] { "t3 t2", "t5 t4", "t1" }, days.Select(day => string.Join(" ", day.GuideItems.Select(item => item.Id))));
            // The service answers an empty channel with an error.
            Assert.Null(Request<IEnumerable<GuideResult>>(callback => client.GetTVGuideAsync(callback, channel: "")));
        }
    }
}
