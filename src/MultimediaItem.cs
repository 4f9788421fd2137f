/*
 * Shared base of Audio and Video, adding an embed code.
 */
using Newtonsoft.Json;

namespace OpenNOSClient
{
    public class MultimediaItem : BaseItem
    {
        public string EmbedCode { get; set; }
    }
}
