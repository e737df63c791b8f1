namespace GoogleARCore
{
    /// <summary>
    /// A rational value from camera metadata.
    /// </summary>
    public struct CameraMetadataRational
    {
        /// <summary>
        /// The value is Numerator / Denominator. Convert to float first, since 1/30 in integer math
        /// is 0.
        /// </summary>
        public int Numerator;
        public int Denominator;
    }
}
