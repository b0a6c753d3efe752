// Part of the Unity engine's stand-in.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}
