namespace GoogleARCore
{
    /// <summary>
    /// Describes the status of an APK installation.
    /// </summary>
    public enum ApkInstallationStatus
    {
        /// <summary>
        /// The installation status is uninitialized.
        /// </summary>
        Uninitialized = 0,

        /// <summary>
        /// The user has been asked to install ARCore.
        /// </summary>
        Requested = 1,

        /// <summary>
        /// ARCore APK is installed
        /// </summary>
        Success = 100,

        /// <summary>
        /// An error occurred during the ARCore APK installation.
        /// </summary>
        Error = 200,

        /// <summary>
        /// The device does not support ARCore.
        /// </summary>
        ErrorDeviceNotCompatible = 201,

        /// <summary>
        /// The Android version is not supported. A newer Android release is required.
        /// <para>Merged with ApkInstallationStatus.ErrorDeviceNotCompatible. Use that instead.</para>
        /// </summary>
        [System.Obsolete("Merged with ErrorDeviceNotCompatible. Use that instead.")]
        ErrorAndroidVersionNotSupported = 202,

        /// <summary>
        /// User declined ARCore APK installation.
        /// </summary>
        ErrorUserDeclined = 203,
    };

    /// <summary>
    /// The camera focus mode.
    /// </summary>
    public enum CameraFocusMode
    {
        /// <summary>
        /// Focus on infinity.
        /// </summary>
        Fixed = 0,

        /// <summary>
        /// Adjust focus automatically.
        /// </summary>
        Auto = 1,
    };

    /// <summary>
    /// Selects which kinds of planes are detected.
    /// </summary>
    public enum DetectedPlaneFindingMode
    {
        /// <summary>
        /// Plane finding is disabled.
        /// </summary>
        Disabled = 0,

        /// <summary>
        /// Both horizontal and vertical plane finding are enabled.
        /// </summary>
        HorizontalAndVertical = 1,

        /// <summary>
        /// Horizontal plane finding is enabled.
        /// </summary>
        Horizontal = 2,

        /// <summary>
        /// Vertical plane finding is enabled.
        /// </summary>
        Vertical = 3,
    };

    /// <summary>
    /// Describes the type of a detected plane.
    /// </summary>
    public enum DetectedPlaneType
    {
        /// <summary>
        /// Plane with upward facing normal.
        /// </summary>
        HorizontalUpwardFacing = 0,

        /// <summary>
        /// Plane with downward facing normal.
        /// </summary>
        HorizontalDownwardFacing = 1,

        /// <summary>
        /// Vertical plane.
        /// </summary>
        Vertical = 2,
    };

    /// <summary>
    /// Describes the orientation of a feature point.
    /// </summary>
    public enum FeaturePointOrientationMode
    {
        /// <summary>
        /// Identity orientation.
        /// </summary>
        Identity = 0,

        /// <summary>
        /// Orientation follows the estimated surface normal.
        /// </summary>
        SurfaceNormal = 1,
    };

    /// <summary>
    /// Selects which trackables are returned by a query.
    /// </summary>
    public enum TrackableQueryFilter
    {
        /// <summary>
        /// All trackables.
        /// </summary>
        All = 0,

        /// <summary>
        /// Trackables that are new in the current frame.
        /// </summary>
        New = 1,

        /// <summary>
        /// Trackables that were updated in the current frame.
        /// </summary>
        Updated = 2,
    };
}
