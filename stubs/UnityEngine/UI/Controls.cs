// Stand-in for the Unity engine: Selectable, Slider, InputField and ScrollRect (state only).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
    }

    public class Slider : Selectable
    {
        float current;
        float min, max = 1f;

        public float minValue { get { return min; } set { min = value; this.value = current; } }
        public float maxValue { get { return max; } set { max = value; this.value = current; } }
        // Clamped to minValue..maxValue.
        public float value { get { return current; } set { current = Mathf.Clamp(value, min, max); } }
    }

    public class InputField : Selectable
    {
        string content = "";
        int limit;
        public bool isFocused { get; private set; }

        // 0 means no limit; a longer text is cut to the limit.
        public int characterLimit { get { return limit; } set { limit = value < 0 ? 0 : value; text = content; } }
        public string text
        {
            get { return content; }
            set
            {
                string v = value ?? "";
                content = limit > 0 && v.Length > limit ? v.Substring(0, limit) : v;
            }
        }

        /// <summary>
        /// Focus is set at once in this stub; Unity only sets it on the field's next update after
        /// this call.
        /// </summary>
        public void ActivateInputField() { isFocused = true; }
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;
        public bool horizontal = true;
        public bool vertical = true;
    }
}
