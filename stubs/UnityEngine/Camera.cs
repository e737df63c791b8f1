// Stand-in for the Unity engine (UnityEngine): a camera with one orthographic projection, and a screen of fixed size.
using System.Linq;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width
        {
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }
    }

    /// <summary>Projects orthographically along its forward axis; orthographicSize is half the screen's height in world units.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;

        /// <summary>The first enabled camera tagged "MainCamera" on an active object.</summary>
        public static Camera main
        {
            get
            {
                return Engine.Objects.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera"))
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        float UnitsPerPixel
        {
            get { return orthographicSize * 2 / Screen.height; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float x = (position.x - Screen.width / 2f) * UnitsPerPixel;
            float y = (position.y - Screen.height / 2f) * UnitsPerPixel;
            return transform.position + transform.right * x + transform.up * y + transform.forward * position.z;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var offset = position - transform.position;
            return new Vector3(Vector3.Dot(offset, transform.right) / UnitsPerPixel + Screen.width / 2f,
                Vector3.Dot(offset, transform.up) / UnitsPerPixel + Screen.height / 2f,
                Vector3.Dot(offset, transform.forward));
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.forward);
        }
    }
}
