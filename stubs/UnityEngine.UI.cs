// Stand-in for the engine's UI library (UnityEngine.UI): a Text's text and an Image's sprite, which
// the host's look shows. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";

        internal override string Shows()
        {
            return "\"" + text + "\"";
        }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;

        internal override string Shows()
        {
            return sprite ? "sprite " + sprite.name : null;
        }
    }
}
