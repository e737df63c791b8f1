// Stand-in for the ARCore SDK: the types src/GoogleARCore and src/GoogleARCoreInternal refer to but do not declare.
namespace GoogleARCore
{
    using UnityEngine;

    public enum SessionStatus
    {
    }

    public enum ApkAvailabilityStatus
    {
    }

    public class ARCoreSession : MonoBehaviour
    {
    }

    public class AsyncTask<T>
    {
    }
}

namespace GoogleARCore.CrossPlatform
{
    using UnityEngine;

    public class XPAnchor : MonoBehaviour
    {
    }
}

namespace GoogleARCoreInternal
{
    // Public (internal in the SDK) because src's internal ILifecycleManager, in another assembly, uses it.
    public class NativeSession
    {
    }
}
