// Stand-in for Unity's UI package (not Unity's code): the text, slider and button that the game's
// scripts read and set. The host program wires each button to the method it calls.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
