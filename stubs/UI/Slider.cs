// Stand-in for UnityEngine.UI.Slider (the engine does not run here): setting the value tells the
// listeners, as moving the handle does.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        private float _value;
        public SliderEvent onValueChanged = new SliderEvent();
        public float value
        {
            get => _value;
            set { if (_value == value) return; _value = value; onValueChanged.Invoke(value); }
        }
    }
}
