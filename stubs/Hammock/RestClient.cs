// Stand-in for the Hammock library, which cannot be had here: only the members that OpenNOSClient uses.
using System.Threading.Tasks;
using Hammock.Serialization;
using Hammock.Web;

namespace Hammock
{
    /// <summary>
    /// Sends GET requests below Authority and VersionPath, and hands the deserialized body to a callback.
    /// </summary>
    public class RestClient
    {
        public string Authority { get; set; }

        public string VersionPath { get; set; }

        public IDeserializer Deserializer { get; set; }

        /// <summary>
        /// Kept as set; there is one HTTP stack here.
        /// </summary>
        public bool HasElevatedPermissions { get; set; }

        /// <summary>
        /// Returns at once; the callback runs on a thread-pool thread with a null user state.
        /// </summary>
        public void BeginRequest<T>(RestRequest request, RestCallback<T> callback)
        {
            string url = Authority + "/" + VersionPath + "/" + request.Path;
            Task.Run(async () =>
            {
                string content = await HttpTransport.GetAsync(url);
                var response = new RestResponse<T> { ContentEntity = Deserializer.Deserialize<T>(content) };
                callback(request, response, null);
            });
        }
    }
}
