// Stand-in for the Unity engine's Toggle (UnityEngine.UI): a checkbox; setting isOn to a new value
// runs onValueChanged with it.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public partial class Toggle : Selectable
    {
        [Serializable]
        public partial class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();

        bool _isOn;

        public bool isOn
        {
            get => _isOn;
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
