namespace GoogleARCore
{
    /// <summary>
    /// Describes the tracking state of the current ARCore session.
    /// </summary>
    public enum TrackingState
    {
        /// <summary>
        /// The ARCore session is currently tracking.
        /// </summary>
        Tracking,

        /// <summary>
        /// The ARCore session is paused
        /// </summary>
        Paused,

        /// <summary>
        /// Tracking has been permanently stopped. The ARCore session must be
        /// reset before running again.
        /// </summary>
        Stopped
    };
}
