namespace OpenNOSClient
{
    /// <summary>
    /// Categories for the OpenNOS API.
    /// </summary>
    public enum OpenNOSCategory
    {
        /// <summary>
        /// Specifies that the content should be 'Jeugd'.
        /// </summary>
        Jeugd,
        /// <summary>
        /// Specifies that the content should be 'Nieuws'.
        /// </summary>
        Nieuws,
        /// <summary>
        /// Specifies that the content should be 'Sport'.
        /// </summary>
        Sport
    }
}
