// Stand-in for the Unity engine: the UI controls and the event system, plain. Nothing is drawn.
using System.Linq;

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

    public class Button : Behaviour
    {
        public bool interactable = true;
        /// <summary>The Image on the button's object.</summary>
        public Image image => GetComponent<Image>();
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    /// <summary>Of the toggles in one group, at most one is on.</summary>
    public class ToggleGroup : Behaviour { }

    public class Toggle : Behaviour
    {
        public ToggleGroup group;
        bool on;

        public bool isOn
        {
            get => on;
            set
            {
                on = value;
                if (value && group != null)
                    foreach (var other in Engine.Objects.SelectMany(o => o.components.OfType<Toggle>()))
                        if (other != this && other.group == group) other.on = false;
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new();
        public GameObject currentSelectedGameObject { get; internal set; }
    }
}
