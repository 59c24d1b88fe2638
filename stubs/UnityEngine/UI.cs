// Plain stand-in for the Unity engine's UI: the Text the scripts write and show or hide.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
