namespace GoogleARCore
{
    using GoogleARCoreInternal;
    using UnityEngine;

    /// <summary>
    /// Describes the state of a LightEstimate.
    /// </summary>
    public enum LightEstimateState
    {
        /// <summary>
        /// Light estimation data is not valid.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is an expected state that may occur on device or during an app session for a
        /// variety of reasons, especially during the first few frames after acquiring a new
        /// <a href="@ref GoogleARCore.ARCoreSession"> ARCoreSession </a>, such as camera
        /// initialization, or sudden bright light blooms.
        /// </para>
        /// </remarks>
        NotValid = 0,

        /// <summary>
        /// Light estimation data is valid.
        /// </summary>
        Valid = 1,
    };
}
