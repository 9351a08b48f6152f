// Stand-in for the engine's UnityEngine.UI namespace: only the members that the scripts and the example
// call. It draws nothing.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        /// <summary>
        /// The handler that the scene wires.
        /// </summary>
        public Action onClick;

        /// <summary>
        /// A click reaches the handler only on a shown, interactable button, as in the engine.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (gameObject.activeInHierarchy && interactable)
            {
                onClick();
            }
        }
    }
}
