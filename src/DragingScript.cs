using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// While the pointer drags this object, the object follows the pointer.
/// </summary>
public class DragingScript : MonoBehaviour, IDragHandler
{
    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }
}
