namespace GoogleARCore
{
    /// <summary>
    /// Flags indicating which AR hit results to include.
    /// </summary>
    [System.Flags]
    public enum TrackableHitFlags
    {
        /// <summary>
        /// Include no hit results.
        /// </summary>
        None = 0,

        /// <summary>
        /// Include hit results that are from finding a plane detection and inside the detected
        /// polygon boundary.
        /// </summary>
        PlaneWithinPolygon = (1 << 0),

        /// <summary>
        /// Include hit results that are from finding a plane detection and inside both the plane's
        /// polygon boundary and the plane's outer boundary.
        /// </summary>
        PlaneWithinBounds = (1 << 1),

        /// <summary>
        /// Include hit results that are from finding a plane detection and inside both the plane's
        /// polygon and its expanded outer boundary.
        /// </summary>
        PlaneWithinInfinity = (1 << 2),

        /// <summary>
        /// Include hit results that are testing against detected feature points.
        /// </summary>
        FeaturePoint = (1 << 3),

        /// <summary>
        /// Include hit results that are testing against detected feature points and whose feature
        /// point estimated surface normal roughly faces the user's point of view.
        /// </summary>
        FeaturePointWithSurfaceNormal = (1 << 4),

        /// <summary>
        /// Include the default hit flags:
        /// <list type="bullet">
        /// <item>PlaneWithinPolygon</item>
        /// <item>FeaturePointWithSurfaceNormal</item>
        /// </list>
        /// </summary>
        Default = PlaneWithinPolygon | FeaturePointWithSurfaceNormal,
    };
}
