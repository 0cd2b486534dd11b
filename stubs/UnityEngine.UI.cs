// Stand-in for Unity UI, which does not run here: the called members only, keeping what is set.
namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Image : Behaviour
    {
    }

    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Scrollbar : Behaviour
    {
        public float value { get; set; }
    }
}
