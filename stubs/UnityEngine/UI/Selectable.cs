// Stand-in for the Unity engine's Selectable and Button (UnityEngine.UI): interactable UI controls;
// Button.onClick runs its listeners when a host or test clicks it.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;

        public virtual bool IsInteractable() => interactable;
    }

    public partial class Button : Selectable
    {
        [Serializable]
        public partial class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
}
