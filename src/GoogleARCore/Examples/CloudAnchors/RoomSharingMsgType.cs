using GoogleARCore;

using GoogleARCore.CrossPlatform;
using GoogleARCore.Examples.CloudAnchors;
using UnityEngine;
using UnityEngine.Networking;

namespace GoogleARCore.Examples.CloudAnchors
{
    /// <summary>
    /// The message types used for room sharing.
    /// </summary>
    public struct RoomSharingMsgType
    {
        /// <summary>
        /// Sender and receiver must use the same ids, and the two ids must differ.
        /// </summary>
        public const short AnchorIdFromRoomRequest = 48;

        public const short AnchorIdFromRoomResponse = 49;
    }
}
