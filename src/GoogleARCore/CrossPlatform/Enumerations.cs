namespace GoogleARCore.CrossPlatform
{
    /// <summary>
    /// Types of active cloud service responses.
    /// </summary>
    /// <remarks>Success responses indicate that the <see cref="GoogleARCore.CrossPlatform.XPAnchor"/> state
    /// is Success, apps may want to take various steps in response to the others.</remarks>
    public enum CloudServiceResponse
    {
        /// <summary>
        /// No error.
        /// </summary>
        Success,

        /// <summary>
        /// Cloud Anchors are not supported by the current ARCore configuration setting.
        /// Please check if Cloud Anchors (XPCloudAnchorMode) are enabled.
        /// </summary>
        ErrorNotSupportedByConfiguration,

        /// <summary>
        /// Session must be tracking when calling HostCloudAnchor and ResolveCloudAnchor.
        /// </summary>
        ErrorNotTracking,

        /// <summary>
        /// An internal error occurred while making a HTTP request to the Cloud Anchor service.
        /// </summary>
        ErrorServiceUnreachable,

        /// <summary>
        /// Problem with the API key, such as the Cloud Service hasn't been enabled for this API Key,
        /// or the API key is not correct.
        /// </summary>
        ErrorNotAuthorized,

        /// <summary>
        /// API key has exceeded its daily pre-allocated quota for Cloud Service API.
        /// </summary>
        ErrorApiQuotaExceeded,

        /// <summary>
        /// Hosting failed because the algorithm requires a better scene understanding to create
        /// the Cloud Anchor.
        /// </summary>
        ErrorDatasetInadequate,

        /// <summary>
        /// The provided ID of the Cloud Anchor is invalid.
        /// </summary>
        ErrorCloudIdNotFound,

        /// <summary>
        /// Cloud Service is unable to localize the Cloud Anchor to be resolved. This could happen if the
        /// environment of the scene has changed significantly compared to the scene when the anchor
        /// was initially hosted.
        /// </summary>
        ErrorLocalizationFailed,

        /// <summary>
        /// This app release is too old to be used. Please upgrade your app.
        /// </summary>
        ErrorSDKTooOld,

        /// <summary>
        /// This app release is too new to be used because the ARCore SDK version used to make the app
        /// is no longer supported. Roll back to an older release.
        /// </summary>
        ErrorSDKTooNew,

        /// <summary>
        /// An internal error occurred in ARCore.
        /// </summary>
        ErrorInternal
    };

    /// <summary>
    /// Describes the tracking state of an XPSession.
    /// </summary>
    public enum XPTrackingState
    {
        /// <summary>
        /// The session is tracking with active sensor inputs.
        /// </summary>
        Tracking,

        /// <summary>
        /// Tracking is paused due to sensor input flakiness (e.g. camera feed glitch, blocked camera).
        /// </summary>
        Paused,

        /// <summary>
        /// Tracking has been permanently stopped (e.g. required sensor has malfunctioned). LoadSession
        /// must be called to resume tracking.
        /// </summary>
        Stopped
    };
}
