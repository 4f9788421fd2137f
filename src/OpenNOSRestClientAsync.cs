using System;
using System.Collections.Generic;
using System.Linq;
using Hammock;
using Hammock.Web;

namespace OpenNOSClient
{
    /// <summary>
    /// Abstract class to provide implementation for generic asynchroniuos requests.
    /// </summary>
    public abstract class OpenNOSRestClientAsync : OpenNOSRestClientBase
    {
        /// <summary>
        /// Delegate for OpenNOSCallback.
        /// </summary>
        /// <typeparam name="T">Result of an OpenNOSRestCall.</typeparam>
        /// <param name="response">The response with T data.</param>
        public delegate void OpenNOSRestCallback<T>(T response);

        /// <summary>
        /// Only derived clients can be constructed. The key is validated by the base constructor.
        /// </summary>
        protected OpenNOSRestClientAsync(string key)
            : base(key)
        {
        }

        /// <summary>
        /// Requests the latest articles for a provided category.
        /// </summary>
        /// <param name="openNOSCallback">The delegate to callBack.</param>
        /// <param name="category">The OpenNOS category enum.</param>
        public void GetLatestArticlesAsync(OpenNOSRestCallback<IEnumerable<Article>> openNOSCallback, OpenNOSCategory category)
        {
            // The response is deserialized into OpenNOSResponse, and only the member matching the
            // request type is read.
            string url = GeneratePath(OpenNOSRequestTypes.LatestArticles, category);
            var callback = new RestCallback<OpenNOSResponse>(
                (restRequest, restResponse, userState) =>
                    openNOSCallback(restResponse.ContentEntity?.LatestArticles?.FirstOrDefault()));
            BeginRequest(callback, url);
        }

        /// <summary>
        /// Requests the latest audio items for a provided category.
        /// </summary>
        /// <param name="openNOSCallback">The OpenNOS callback.</param>
        /// <param name="category">The category.</param>
        public void GetLatestAudioAsync(OpenNOSRestCallback<IEnumerable<Audio>> openNOSCallback, OpenNOSCategory category)
        {
            string url = GeneratePath(OpenNOSRequestTypes.LatestAudio, category);

            var callback = new RestCallback<OpenNOSResponse>(
                (restRequest, restResponse, userState) =>
                    openNOSCallback(restResponse.ContentEntity?.LatestAudio?.FirstOrDefault()));
            BeginRequest(callback, url);
        }

        /// <summary>
        /// Requests the latest video items for a provided category.
        /// </summary>
        /// <param name="openNOSCallback">The OpenNOS callback.</param>
        /// <param name="category">The category.</param>
        public void GetLatestVideoAsync(OpenNOSRestCallback<IEnumerable<Video>> openNOSCallback, OpenNOSCategory category)
        {
            string url = GeneratePath(OpenNOSRequestTypes.LatestVideo, category);
            var callback = new RestCallback<OpenNOSResponse>(
                (restRequest, restResponse, userState) =>
                {
                    // If the request fails or the response lacks "latest_video", the callback gets
                    // null.
                    openNOSCallback(restResponse.ContentEntity?.LatestVideo?.FirstOrDefault());
                });
            BeginRequest(callback, url);
        }

        /// <summary>
        /// Request a complete search of all content by query.
        /// </summary>
        /// <param name="openNOSCallback">The OpenNOS callback.</param>
        /// <param name="query">The search query.</param>
        public void SearchContentAsync(OpenNOSRestCallback<SearchResult> openNOSCallback, string query)
        {
            string url = GenerateQueryPath(query);
            var callback = new RestCallback<OpenNOSResponse>(
                (restRequest, restResponse, userState) =>
                    openNOSCallback(restResponse.ContentEntity?.SearchResults?.FirstOrDefault()));
            BeginRequest(callback, url);
        }

        /// <summary>
        /// Requests guideresults of the radio.
        /// </summary>
        /// <param name="openNOSCallback">The OpenNOS callback.</param>
        /// <param name="startDate">Start date. If not filled in, all results are returned.</param>
        /// <param name="endDate">End date. If not filled in, all results are returned.</param>
        /// <param name="channel">Channel param. If not filled in all results are returned. Values can be route3, radio5, radio1, 3fm, radio2, arrow, nos, nick.</param>
        public void GetRadioGuideAsync(OpenNOSRestCallback<IEnumerable<GuideResult>> openNOSCallback, DateTime? startDate, DateTime? endDate, string channel)
        {
            // The dates must be both set or both null, and GetGuideAsync throws ArgumentException
            // otherwise.
            GetGuideAsync(openNOSCallback, OpenNOSRequestTypes.RadioGuide, startDate, endDate, channel);
        }
        /// <summary>
        /// Requests guideresults of the tv.
        /// </summary>
        /// <param name="openNOSCallback">The OpenNOS callback.</param>
        /// <param name="startDate">Start date. If not filled in, all results are returned.</param>
        /// <param name="endDate">End date. If not filled in, all results are returned.</param>
        /// <param name="channel">Channel param. If not filled in all results are returned. Values can be nederland1, nederland2, nederland3, rtl4, sbs6, npo, net5, rtl5, veronica, hilversum, npo9, npo101, ned10, omropfryslan.</param>
        public void GetTVGuideAsync(OpenNOSRestCallback<IEnumerable<GuideResult>> openNOSCallback, DateTime? startDate, DateTime? endDate, string channel)
        {
            GetGuideAsync(openNOSCallback, OpenNOSRequestTypes.TVGuide, startDate, endDate, channel);
        }

        /// <summary>
        /// Shared by the radio and TV guides. The argument checks run synchronously, so a
        /// mismatched date pair throws to the caller before any request is made.
        /// </summary>
        private void GetGuideAsync(OpenNOSRestCallback<IEnumerable<GuideResult>> openNOSCallback, string guide, DateTime? startDate, DateTime? endDate, string channel)
        {
            // A lone end date is rejected, because GenerateGuidePath would otherwise drop it
            // silently.
            if (!startDate.HasValue && endDate.HasValue)
            {
                throw new ArgumentException("StartDate is not filled in");
            }
            // A lone start date is rejected for the same reason.
            if (startDate.HasValue && !endDate.HasValue)
            {
                throw new ArgumentException("EndDate is not filled in");
            }
            string url = GenerateGuidePath(guide, startDate, endDate, channel);
            var callback = new RestCallback<OpenNOSResponse>(
                            (restRequest, restResponse, userState) =>
                                openNOSCallback(restResponse.ContentEntity?.GuideResults?.FirstOrDefault()));
            BeginRequest(callback, url);
        }


        /// <summary>
        /// Each call creates a new RestRequest on the shared client. The result arrives only
        /// through the callback, on whichever thread Hammock calls back on.
        /// </summary>
        private void BeginRequest<T>(RestCallback<T> callback, string path)
        {
            var request = new RestRequest { Path = path };
            Client.BeginRequest(request, callback);
        }
    }
}
