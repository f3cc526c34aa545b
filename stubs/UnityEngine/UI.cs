// A stand-in for the game engine, written from what the scripts in src/ call: the UI components keep
// their text, sprite and scale; nothing is drawn. Selection goes through the current EventSystem.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class CanvasScaler : MonoBehaviour
    {
        public float scaleFactor = 1;
    }

    public class Selectable : MonoBehaviour
    {
        public void Select()
        {
            if (EventSystem.current) EventSystem.current.SetSelectedGameObject(gameObject);
        }
    }

    public class Button : Selectable
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }
        }
    }

    public class InputField : Selectable
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject { get; private set; }

        void Awake()
        {
            if (!current) current = this;
        }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }
}
