namespace GoogleARCore.CrossPlatform
{
    /// <summary>
    /// A structure to capture the relevant info from an XPAnchor resulting from calls to
    /// XPSession.HostCloudAnchorAsync and XPSession.ResolveCloudAnchorAsync.
    /// </summary>
    public struct CloudAnchorResult
    {
        /// <summary>
        /// The response from the Cloud Anchor Service. If this is not Success, then Anchor should be null.
        /// </summary>
        public CloudServiceResponse Response;

        /// <summary>
        /// The local anchor.
        /// </summary>
        public XPAnchor Anchor;
    };
}
