using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace OpenNOSClient
{
    /// <summary>
    /// The public surface returned by OpenNOSRestClient.Create. Results arrive only through the
    /// callbacks.
    /// </summary>
    public interface IOpenNOSRestClientAsync
    {
        /// <summary>
        /// Requests the latest articles for a provided category.
        /// </summary>
        /// <param name="openNOSCallback">The delegate to callBack.</param>
        /// <param name="category">The OpenNOS category enum.</param>
        void GetLatestArticlesAsync(OpenNOSRestClientAsync.OpenNOSRestCallback<IEnumerable<Article>> openNOSCallback, OpenNOSCategory category);

        /// <summary>
        /// Requests the latest audio items for a provided category.
        /// </summary>
        /// <param name="openNOSCallback">The delegate to callBack.</param>
        /// <param name="category">The OpenNOS category enum.</param>
        void GetLatestAudioAsync(OpenNOSRestClientAsync.OpenNOSRestCallback<IEnumerable<Audio>> openNOSCallback, OpenNOSCategory category);

        /// <summary>
        /// Requests the latest video items for a provided category.
        /// </summary>
        /// <param name="openNOSCallback">The delegate to callBack.</param>
        /// <param name="category">The OpenNOS category enum.</param>
        void GetLatestVideoAsync(OpenNOSRestClientAsync.OpenNOSRestCallback<IEnumerable<Video>> openNOSCallback, OpenNOSCategory category);

        /// <summary>
        /// Request a complete search of all content by query.
        /// </summary>
        /// <param name="openNOSCallback">The delegate to callBack.</param>
        /// <param name="query">The search query.</param>
        void SearchContentAsync(OpenNOSRestClientAsync.OpenNOSRestCallback<SearchResult> openNOSCallback, string query);

        /// <summary>
        /// Requests guideresults of the radio.
        /// </summary>
        /// <param name="openNOSCallback">The OpenNOS callback.</param>
        /// <param name="startDate">Optional start date. If not filled in, all results are returned.</param>
        /// <param name="endDate">Optional end date. If not filled in, all results are returned.</param>
        /// <param name="channel">Optional channel param. If not filled in, all results are returned.Values can be route3, radio5, radio1, 3fm, radio2, arrow, nos, nick.</param>
        void GetRadioGuideAsync(OpenNOSRestClientAsync.OpenNOSRestCallback<IEnumerable<GuideResult>> openNOSCallback, DateTime? startDate = null, DateTime? endDate = null, string channel = null);

        /// <summary>
        /// Requests guideresults of the tv.
        /// </summary>
        /// <param name="openNOSCallback">The OpenNOS callback.</param>
        /// <param name="startDate">Optional start date. If not filled in, all results are returned.</param>
        /// <param name="endDate">Optional end date. If not filled in, all results are returned.</param>
        /// <param name="channel">Optional channel param. If not filled in, all results are returned. Values can be nederland1, nederland2, nederland3, rtl4, sbs6, npo, net5, rtl5, veronica, hilversum, npo9, npo101, ned10, omropfryslan.</param>
        void GetTVGuideAsync(OpenNOSRestClientAsync.OpenNOSRestCallback<IEnumerable<GuideResult>> openNOSCallback, DateTime? startDate = null, DateTime? endDate = null, string channel = null);
    }
}
