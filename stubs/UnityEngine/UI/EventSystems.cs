// Stand-in for the Unity engine's event system (UnityEngine.EventSystems): UIBehaviour, pointer event
// data and the pointer handler interfaces a host or test calls on UI components.
namespace UnityEngine.EventSystems
{
    public abstract partial class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    // What a pointer event tells its handler: whether a button or finger is held on the pointer.
    public partial class PointerEventData
    {
        public bool eligibleForClick { get; set; }
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}
