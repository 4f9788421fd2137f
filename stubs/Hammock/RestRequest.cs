// Stand-in for the Hammock library, which cannot be had here: only the members that OpenNOSClient uses.
namespace Hammock
{
    public class RestRequest
    {
        /// <summary>
        /// The path below the client's Authority and VersionPath.
        /// </summary>
        public string Path { get; set; }
    }
}
