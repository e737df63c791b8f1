// Stand-in for the Unity engine (UnityEngine): game time, advanced by the engine a frame at a time, in fixed steps of 0.02 s.
namespace UnityEngine
{
    public static class Time
    {
        public const float fixedDeltaTime = 0.02f;
        static float scale = 1;

        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static int frameCount { get; internal set; }

        public static float realtimeSinceStartup
        {
            get { return unscaledTime; }
        }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value < 0 ? 0 : value; }
        }
    }
}
