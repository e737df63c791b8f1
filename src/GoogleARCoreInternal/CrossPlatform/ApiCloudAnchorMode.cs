namespace GoogleARCoreInternal.CrossPlatform
{
    /// <summary>
    /// The Cloud Anchor mode.
    /// </summary>
    internal enum ApiCloudAnchorMode
    {
        /// <summary>
        /// Disable cloud anchor.
        /// </summary>
        Disabled = 0,

        /// <summary>
        /// Enable cloud anchor.
        /// </summary>
        Enabled = 1,
    };
}
