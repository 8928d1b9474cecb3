// Stand-in for Unity's uGUI: Text, Image, Button (with onClick), Outline and
// VerticalLayoutGroup, and the UnityAction/UnityEvent that a button's click calls. Nothing is
// drawn; the engine stand-in prints what they show.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;

        public Text()
        {
            color = Color.black;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Outline : MonoBehaviour
    {
        public Color effectColor = Color.black;
    }

    public class VerticalLayoutGroup : MonoBehaviour
    {
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        /// <summary>
        /// The Image on the button's own object.
        /// </summary>
        public Image image
        {
            get { return GetComponent<Image>(); }
        }

        public class ButtonClickedEvent : Events.UnityEvent
        {
        }
    }
}
