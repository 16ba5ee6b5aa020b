// Stand-in for the Unity engine's UI, events and scene manager: UI parts hold their values, a
// click reaches a Button's handlers, and a scene load happens at the end of the frame.
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            onClick.Invoke();
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    // The handlers that the scene gave, run in order.
    public class UnityEvent
    {
        readonly List<UnityAction> handlers = new List<UnityAction>();

        public void AddListener(UnityAction handler)
        {
            handlers.Add(handler);
        }

        public void Invoke()
        {
            foreach (UnityAction handler in handlers)
            {
                handler();
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }
    }
}
