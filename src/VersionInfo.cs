namespace OpenNOSClient
{
// ReSharper disable InconsistentNaming
    public static class VersionInfo
    {
        /// <summary>
        /// These are kept as constants so that they can be used in attribute arguments.
        /// </summary>
        public const string AssemblyCopyright = "Copyright © Obbevik (2011)";
        public const string AssemblyVersion = "0.1.0.0";
        public const string AssemblyFileVersion = "0.1.0.0";
    }
// ReSharper restore InconsistentNaming
}
