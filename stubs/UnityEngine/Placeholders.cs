// Stand-in for the Unity engine: placeholder namespaces that src only imports with `using`; each holds one empty type.

// Placeholder namespace (imported by RoomSharingMsgType, which uses nothing from it).
namespace UnityEngine.Networking
{
    public class NetworkMessage
    {
    }
}

// Placeholder namespace (imported by MaterialFactory, which uses nothing from it).
namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}

// Placeholder namespace (imported by CheddarBehaviour, which uses nothing from it).
namespace Unity.IO.LowLevel.Unsafe
{
    public enum ReadStatus
    {
    }
}
