// Stand-in for the Unity engine: UI widgets (UnityEngine.UI), events (UnityEngine.Events), pointer
// events (UnityEngine.EventSystems) and scene loading (UnityEngine.SceneManagement). Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void Invoke(T0 arg0) { foreach (var l in listeners.ToArray()) l(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        [SerializeField] float m_FillAmount = 1;
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    /// <summary>Setting a different value fires onValueChanged.</summary>
    /// <summary>Setting a different value (kept within the options) fires onValueChanged.</summary>
    public class Dropdown : Selectable
    {
        public class DropdownEvent : UnityEvent<int> { }
        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }
        public DropdownEvent onValueChanged = new DropdownEvent();
        public List<OptionData> options = new List<OptionData>();
        [SerializeField] int m_Value;
        public int value
        {
            get => m_Value;
            set { value = Mathf.Clamp(value, 0, options.Count - 1); if (m_Value == value) return; m_Value = value; onValueChanged.Invoke(value); }
        }
    }

    /// <summary>Setting a different value (kept within 0..1) fires onValueChanged.</summary>
    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        [SerializeField] float m_Value;
        public float value
        {
            get => m_Value;
            set { value = Mathf.Clamp01(value); if (m_Value == value) return; m_Value = value; onValueChanged.Invoke(value); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public class EventTrigger : MonoBehaviour
    {
        /// <summary>
        /// Empty in this stub; Unity's EventTrigger runs the callbacks registered in its triggers
        /// list for the pointer-down event, and likewise for pointer-up below.
        /// </summary>
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    /// <summary>A load happens at the end of the frame, through the host's builder of that scene.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);
        public static void LoadScene(string sceneName)
        {
            int index = Engine.SceneIndex(sceneName);
            // This stub throws for a scene not in the build; Unity instead logs an error and loads
            // nothing.
            if (index < 0) throw new ArgumentException("Scene '" + sceneName + "' is not in the build");
            Engine.RequestLoad(index);
        }
        public static Scene GetActiveScene() => new Scene { name = Engine.ActiveSceneName, buildIndex = Engine.ActiveScene };
    }
}
