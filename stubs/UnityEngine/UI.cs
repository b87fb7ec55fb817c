// Stand-in for the Unity engine's UI module (UnityEngine.UI): the fields of the widgets that the
// game's scripts and the host use.
using System;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }

    public class Slider : MonoBehaviour
    {
        float current;

        public float maxValue { get; set; } = 1;
        public float value { get => current; set => current = Math.Clamp(value, 0, maxValue); }
    }

    /// <summary>
    /// A press calls onClick, and only while the button is interactable and active.
    /// </summary>
    public class Button : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
        public Action onClick;
    }

    public class InputField : MonoBehaviour
    {
        public string text { get; set; } = "";
    }
}
