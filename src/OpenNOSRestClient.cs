/*
 * Concrete client behind the interface, plus its factory; Create passes the API key to the base
 * constructor, which throws on a null or empty key.
 */
using Hammock;
using Hammock.Web;
using Newtonsoft.Json;

namespace OpenNOSClient
{
    public class OpenNOSRestClientImpl : OpenNOSRestClientAsync, IOpenNOSRestClientAsync
    {
        public OpenNOSRestClientImpl(string key) : base(key)
        {
            Client.HasElevatedPermissions = true;
        }
    }

    /// <summary>
    /// Factory class for internal use.
    /// </summary>
    public static class OpenNOSRestClient
    {
        public static IOpenNOSRestClientAsync Create(string key)
        {
            return new OpenNOSRestClientImpl(key);
        }
    }
}
