// Stand-in for the Unity engine: the UI components that the scripts use, holding their values, and
// the two namespaces that the scripts import without using.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }
}

namespace UnityEngine.Animations
{
    static class Namespace
    {
    }
}

namespace UnityEngine.LowLevel
{
    static class Namespace
    {
    }
}
