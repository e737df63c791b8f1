// Stand-in for GraphicsUtils of Unity's post-processing package (vendored with the game; its MaterialFactory is in src).
namespace UnityEngine.PostProcessing
{
    public static class GraphicsUtils
    {
        // Destroys through the stand-in's Object.Destroy; a null or already destroyed object is ignored.
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Object.Destroy(obj);
            }
        }
    }
}
