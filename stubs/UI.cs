// Stand-in for the Unity engine: UI images, texts, buttons, their events and the event system,
// holding only what the game's scripts use.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text;
        public Color color;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        // Listeners wired in the scene stay when the scripts remove theirs, as in Unity.
        internal List<UnityAction> persistent = new List<UnityAction>();
        List<UnityAction> runtime = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            runtime.Add(call);
        }

        public void RemoveAllListeners()
        {
            runtime.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in persistent.Concat(runtime).ToList())
                call();
        }
    }
}

namespace UnityEditor.Events
{
    public static class UnityEventTools
    {
        // Wires a listener as the inspector does: it is part of the scene.
        public static void AddPersistentListener(UnityEngine.Events.UnityEvent unityEvent, UnityEngine.Events.UnityAction call)
        {
            unityEvent.persistent.Add(call);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        // Set by the host while the mouse is over a UI element.
        public bool pointerOverUI;

        void OnEnable()
        {
            current = this;
        }

        public bool IsPointerOverGameObject()
        {
            return pointerOverUI;
        }
    }
}
