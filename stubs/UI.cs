// Stand-in for UnityEngine.UI (Text, Image, Button, ScrollRect), UnityEngine.Events (UnityEvent, UnityAction),
// UnityEngine.EventSystems (EventSystem.current.IsPointerOverGameObject) and the UnityEngine.SocialPlatforms namespace.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        [NonSerialized] readonly List<UnityAction> _listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => _listeners.Add(call);
        public void Invoke()
        {
            foreach (var l in _listeners.ToArray())
            {
                try { l(); } catch (Exception e) { Engine.LogException(e, "onClick"); }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        /// <summary>True while the host's pointer acts on a UI element.</summary>
        public bool pointerOverUI;
        public bool IsPointerOverGameObject() => pointerOverUI;
        public bool IsPointerOverGameObject(int pointerId) => pointerOverUI;
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>The game imports this namespace and uses nothing in it.</summary>
    static class Unused { }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        [Serializable]
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
    }
}
