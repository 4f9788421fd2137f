// Stand-in for the Hammock library, which cannot be had here: its HTTP part.
using System.Net.Http;
using System.Threading.Tasks;

namespace Hammock.Web
{
    /// <summary>
    /// One HttpClient with the default handler, so the standard proxy settings (http_proxy,
    /// HttpClient.DefaultProxy) apply.
    /// </summary>
    public static class HttpTransport
    {
        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Returns the body whatever the status code, and an empty body when the request fails.
        /// </summary>
        public static async Task<string> GetAsync(string url)
        {
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    return await response.Content.ReadAsStringAsync();
                }
            }
            catch (HttpRequestException)
            {
                return string.Empty;
            }
        }
    }
}
