// Stand-in for the Unity engine's Slider and Scrollbar (UnityEngine.UI): controls holding a value kept in range.
namespace UnityEngine.UI
{
    public partial class Slider : Selectable
    {
        float _value;

        // Kept in the default range 0..1.
        public float value
        {
            get => _value;
            set => _value = Mathf.Clamp01(value);
        }
    }

    public partial class Scrollbar : Selectable
    {
        float _value;

        // Position of the handle, 0..1.
        public float value
        {
            get => _value;
            set => _value = Mathf.Clamp01(value);
        }
    }
}
