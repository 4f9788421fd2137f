// Stand-in for the Hammock library, which cannot be had here: only the members that OpenNOSClient uses.
namespace Hammock
{
    public delegate void RestCallback<T>(RestRequest request, RestResponse<T> response, object userState);

    public class RestResponse<T>
    {
        /// <summary>
        /// The response body, read by the client's Deserializer.
        /// </summary>
        public T ContentEntity { get; set; }
    }
}
