// Stand-in for Unity's UI and rendering parts the scripts use: Canvas, Sprite, Renderer and its
// Material, Button, Image, Text and UnityEvent.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        /// <summary>A canvas with a higher order is drawn over the others.</summary>
        public int sortingOrder;
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Material
    {
        public Vector2 mainTextureOffset;

        public void SetTextureOffset(string name, Vector2 value)
        {
            if (name == "_MainTex") mainTextureOffset = value;
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();

        public Image image { get { return GetComponent<Image>(); } }

        /// <summary>A press, as a click or tap on the button; a disabled button ignores it.</summary>
        public void Press()
        {
            if (enabled) onClick.Invoke();
        }
    }
}
