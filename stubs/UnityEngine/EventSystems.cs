// Stand-in for the Unity engine (not the engine): the UI event types that src/ names. A host
// presses a button by calling its OnPointerDown / OnPointerUp, as the event system would.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }

    public class StandaloneInputModule : MonoBehaviour { }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

// The UI module: src/ names the namespace and uses none of its types.
namespace UnityEngine.UI { }
