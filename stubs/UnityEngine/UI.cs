// Stand-in for Unity's UI and event-system components that the game's scripts use.
namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { public Sprite sprite; public Color color = Color.white; }
    public class Button : Behaviour { }
    public class Toggle : Behaviour { public bool isOn; }
}

namespace UnityEngine.EventSystems
{
    // Taps reach the farm, never a UI element over it.
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        public bool IsPointerOverGameObject() { return false; }
    }
}
