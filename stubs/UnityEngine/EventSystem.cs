// Stand-in for the Unity engine (UnityEngine.EventSystems): the UI base class and an event system that never reports the pointer over UI.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }

    public class EventSystem : UIBehaviour
    {
        private static EventSystem s_Current;

        // Never null: a free-standing instance is made on first read (or after the last one was destroyed).
        public static EventSystem current
        {
            get
            {
                if (s_Current == null)
                {
                    s_Current = new EventSystem();
                }
                return s_Current;
            }
        }

        // No pointer input reaches any UI here.
        public bool IsPointerOverGameObject()
        {
            return false;
        }
    }
}
