// Stand-in for Unity's UI event system (UnityEngine.EventSystems), which can't be had here. Written from
// the calls in src/, not from Unity's code.
namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        /// <summary>
        /// Set by the host while its pointer is over a UI object.
        /// </summary>
        public bool pointerOverUI;

        public bool IsPointerOverGameObject() => pointerOverUI;
    }
}
