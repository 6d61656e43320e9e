// A plain stand-in for the Unity engine's API (namespace UnityEngine.UI); Unity does not run here.
// Setting a control's value raises onValueChanged, as a player's change does.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        private float _value;

        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();
        public float value { get => _value; set { _value = value; onValueChanged.Invoke(value); } }
    }

    public class Toggle : Component
    {
        private bool _isOn;

        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();
        public bool isOn { get => _isOn; set { _isOn = value; onValueChanged.Invoke(value); } }
    }

    public class Dropdown : Component
    {
        private int _value;

        public List<OptionData> options { get; } = new List<OptionData>();
        public UnityEvent<int> onValueChanged { get; } = new UnityEvent<int>();
        public int value { get => _value; set { _value = value; onValueChanged.Invoke(value); } }

        public void ClearOptions() => options.Clear();
        public void AddOptions(List<string> texts) => options.AddRange(texts.Select(text => new OptionData { text = text }));

        public class OptionData
        {
            public string text;
        }
    }
}
