/*
 * Adds title and description to the id and type from IdItem.
 */
using Newtonsoft.Json;

namespace OpenNOSClient
{
    public abstract class TitleDescriptionItem : IdItem
    {
        public string Title { get; set; }

        public string Description { get; set; }
    }
}
