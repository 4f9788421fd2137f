namespace OpenNOSClient
{
    /// <summary>
    /// Unlike Article and Video, this type has one thumbnail, matched by name.
    /// </summary>
    public class Audio : MultimediaItem
    {
        public Audio()
        { }

        /// <summary>
        /// Gets the original thumbnail for the item.
        /// </summary>
        public string Thumbnail { get; set; }
    }
}
