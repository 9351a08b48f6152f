// Stand-in for the engine's UnityEngine.EventSystems namespace: only the members that the scripts and
// the example call.
namespace UnityEngine.EventSystems
{
    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public Vector2 position;
    }
}
