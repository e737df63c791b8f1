namespace GoogleARCoreInternal
{
    /// <summary>
    /// Describes the type of an ARCoreSession state.
    /// </summary>
    internal enum ApiTrackingState
    {
        /// <summary>
        /// The session is tracking with active sensor inputs.
        /// </summary>
        Tracking = 0,

        /// <summary>
        /// Tracking is paused due to sensor input flakiness (e.g. camera feed glitch, blocked camera).
        /// </summary>
        Paused = 1,

        /// <summary>
        /// Tracking has been permanently stopped (e.g. required sensor has malfunctioned). Resume must be
        /// called to resume tracking.
        /// </summary>
        Stopped = 2,
    };

    /// <summary>
    /// Describes the camera's focus mode.
    /// </summary>
    internal enum ApiCameraFocusMode
    {
        /// <summary>
        /// Focus at infinity.
        /// </summary>
        Fixed = 0,

        /// <summary>
        /// Adjust focus automatically.
        /// </summary>
        Auto = 1,
    };

    /// <summary>
    /// Describes the status of an APK installation.
    /// </summary>
    internal enum ApiApkInstallationStatus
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
        /// User declined ARCore APK installation.
        /// </summary>
        ErrorUserDeclined = 203,
    };

    /// <summary>
    /// Describes the type of trackable object.
    /// </summary>
    internal enum ApiTrackableType : int
    {
        /// <summary>
        /// An invalid trackable.
        /// </summary>
        Invalid = 0,

        /// <summary>
        /// The base marker interface for trackables which have a position pose.
        /// </summary>
        BaseTrackable = 0x41520100, // 'AR' '00'

        /// <summary>
        /// A plane trackable.
        /// </summary>
        Plane = 0x41520101, // 'AR' '01'

        /// <summary>
        /// A point trackable.
        /// </summary>
        Point = 0x41520102, // 'AR' '02'

        /// <summary>
        /// An augmented image trackable.
        /// </summary>
        AugmentedImage = 0x41520104, // 'AR' '04'
    };

    /// <summary>
    /// An enum indicating the state of a Trackable's LightEstimate.
    /// </summary>
    internal enum ApiLightEstimateState
    {
        /// <summary>
        /// Lighting estimation data is not valid for rendering or processing.
        /// </summary>
        NotValid = 0,

        /// <summary>
        /// Lighting estimation data is valid for rendering or processing.
        /// </summary>
        Valid = 1,
    };

    /// <summary>
    /// An enum indicating the light estimation mode of an ARCoreSession.
    /// </summary>
    public enum ApiLightEstimationMode
    {
        /// <summary>
        /// Lighting estimation is disabled.
        /// </summary>
        Disabled = 0,

        /// <summary>
        /// Lighting estimation produces only an estimate of the ambient light intensity for an image.
        /// </summary>
        AmbientIntensity = 1,
    };

    /// <summary>
    /// An enum indicating the plane finding mode of an ARCoreSession.
    /// </summary>
    internal enum ApiPlaneFindingMode
    {
        /// <summary>
        /// Plane finding is disabled.
        /// </summary>
        Disabled = 0,

        /// <summary>
        /// Horizontal plane finding is enabled.
        /// </summary>
        Horizontal = 1,

        /// <summary>
        /// Vertical plane finding is enabled.
        /// </summary>
        Vertical = 2,

        /// <summary>
        /// Both horizontal and vertical plane  finding are enabled.
        /// </summary>
        HorizontalAndVertical = 3,
    };

    /// <summary>
    /// An enum indicating the orientation of a point, from
    /// <a href="@ref GoogleARCore.Session.CreatePoint(float,float,float,GoogleARCore.FeaturePointOrientationMode)">
    /// Session.CreatePoint</a>.
    /// </summary>
    public enum ApiFeaturePointOrientationMode
    {
        /// <summary>
        /// Repeatable orientation algorithm enabled by default.
        /// </summary>
        Identity = 0,

        /// <summary>
        /// ARCore estimates the normal of the surface at the feature point center.
        /// </summary>
        SurfaceNormal = 1
    };

    /// <summary>
    /// An enum describing the type of Plane.
    /// </summary>
    internal enum ApiPlaneType
    {
        /// <summary>
        /// Plane with upward facing normal.
        /// E.g. a floor surface orthogonal to the gravity vector.
        /// </summary>
        HorizontalUpwardFacing = 0,

        /// <summary>
        /// Plane with downward facing normal.
        /// E.g. a ceiling surface orthogonal to the gravity vector.
        /// </summary>
        HorizontalDownwardFacing = 1,

        /// <summary>
        /// Plane is orthogonal to the gravity vector.
        /// E.g. a wall.
        /// </summary>
        Vertical = 2,
    };

    /// <summary>
    /// An enum indicating the update mode with which <a href="@ref GoogleARCore.Session.Update"> Update</a>
    /// has been set to process unnecessary wait time or block until the next image is available for processing.
    /// </summary>
    internal enum ApiUpdateMode
    {
        /// <summary>
        /// Specifies that the update function will block until a new image with associated timestamp is available. This is the recommended mode.
        /// </summary>
        Blocking = 0,

        /// <summary>
        /// Specifies that the update function will not block until a new image is available. The Unity integration will provide the latest image if available.
        /// </summary>
        LatestCameraImage = 1,
    };

    /// <summary>
    /// Defines the metadata type restricted by the NDK.
    /// See https://developer.android.com/ndk/reference/group/camera#group___camera_1gga3c61162d229fd63ae9b45ec7227e8aecad1c00be921fb9fedf4e1483df8e91a1d
    /// </summary>
    internal enum NdkCameraMetadataType
    {
        /// <summary>
        /// 8-bit unsigned integer, one byte.
        /// </summary>
        Byte = 0,

        /// <summary>
        /// 32-bit signed integer, four bytes.
        /// </summary>
        Int32 = 1,

        /// <summary>
        /// 32-bit float, four bytes.
        /// </summary>
        Float = 2,

        /// <summary>
        /// 64-bit signed integer, eight bytes.
        /// </summary>
        Int64 = 3,

        /// <summary>
        /// 64-bit double, eight bytes.
        /// </summary>
        Double = 4,

        /// <summary>
        /// ARCore rational type, eight bytes.
        /// </summary>
        Rational = 5,

        /// <summary>
        /// Number of types.
        /// </summary>
        NumTypes,
    };

    /// <summary>
    /// Defines the status returned by the NDK defined in
    /// https://developer.android.com/ndk/reference/group/camera#group___camera_1gga0b3eb17938f6ffe7784227a0df2bd25aa9d8e57f1c27edf435a150a366fd54d1d
    /// </summary>
    internal enum NdkCameraStatus
    {
        /// <summary>
        /// Operation was successful.
        /// </summary>
        Ok = 0,

        /// <summary>
        /// Base error value for ARCore NDK.
        /// </summary>
        ErrorBase = -10000,

        /// <summary>
        /// ARCore encounters an unspecified unknown error.
        /// </summary>
        ErrorUnknown = ErrorBase,

        /// <summary>
        /// An invalid <c>ArSession</c> parameter is passed to an ARCore NDK API.
        /// </summary>
        ErrorInvalidParameter = ErrorBase - 1,

        /// <summary>
        /// The NDK has failed to find metadata.
        /// </summary>
        ErrorMetadataNotFound = ErrorBase - 4,
    };
}
