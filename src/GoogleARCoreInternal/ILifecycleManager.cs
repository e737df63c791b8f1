namespace GoogleARCoreInternal
{
    using System;

    /// <summary>
    /// Interface for methods which manage the lifecycle of the AR session.
    /// </summary>
    internal interface ILifecycleManager
    {
        /// <summary>
        /// Invoked at the beginning of <c>ARCoreSession.Update()</c> to enable implementing classes to perform actions.
        /// </summary>
        event Action EarlyUpdate;

        /// <summary>
        /// Gets information about the state of the current session.
        /// </summary>
        GoogleARCore.SessionStatus SessionStatus { get; }

        /// <summary>
        /// Gets the <c>ARCoreSession</c> which this LifecycleManager owns, if one exists.
        /// </summary>
        GoogleARCore.ARCoreSession SessionComponent { get; }

        /// <summary>
        /// Gets the native handle of the C API session.
        /// </summary>
        NativeSession NativeSession { get; }

        /// <summary>
        /// Checks asynchronously whether ARCore is installed and up to date.
        /// </summary>
        /// <returns> An <c>IAsyncTask</c> which can be awaited using
        /// <a href="@ref GoogleARCore.AsyncTask{TResult}.WaitForCompletion"> WaitForCompletion</a> or
        /// <a href="@ref GoogleARCore.AsyncTask`1.ToYieldInstruction"> ToYieldInstruction</a>, with
        /// its Result set to an <a href="@ref GoogleARCore.ApkAvailabilityStatus"> ApkAvailabilityStatus</a> status
        /// once the check is completed.</returns>
        GoogleARCore.AsyncTask<GoogleARCore.ApkAvailabilityStatus> CheckApkAvailability();

        /// <summary>
        /// Requests installation of ARCore service asynchronously.
        /// </summary>
        /// <param name="userRequested"><c>true</c> if the install was the result of user action;
        /// otherwise, <c>false</c></param>
        /// <returns>An <c>IAsyncTask</c> which can be awaited using
        /// <a href="@ref GoogleARCore.AsyncTask{TResult}.WaitForCompletion"> WaitForCompletion</a> or
        /// <a href="@ref GoogleARCore.AsyncTask`1.ToYieldInstruction"> ToYieldInstruction</a>, with
        /// its Result set to an <a href="@ref GoogleARCore.ApkInstallationStatus"> ApkInstallationStatus</a> status
        /// once the install has been requested.</returns>
        GoogleARCore.AsyncTask<GoogleARCore.ApkInstallationStatus> RequestApkInstallation(
            bool userRequested);

        /// <summary>
        /// Performs initialization and assigns the provided ARCoreSession to be managed by
        /// this LifecycleManager.
        /// </summary>
        /// <param name="session">The session which this LifecycleManager will expose to the app.</param>
        void CreateSession(GoogleARCore.ARCoreSession session);

        /// <summary>
        /// Enables AR session and its related features.
        /// </summary>
        void EnableSession();

        /// <summary>
        /// Pauses the current AR session.
        /// </summary>
        void DisableSession();

        /// <summary>
        /// Destroys the current AR session and re-enable it.
        /// </summary>
        void ResetSession();
    }
}
