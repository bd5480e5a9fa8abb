// Stand-in for the Unity engine's UI components (UnityEngine.UI): what the game's scripts call.
// Nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Shadow : Behaviour { }
}
