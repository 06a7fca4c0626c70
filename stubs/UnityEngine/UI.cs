// Stand-in for Unity's UI components (UnityEngine.UI): no drawing, only the values they hold.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Font font;
    }

    public class Slider : Behaviour
    {
        float current;
        public float maxValue = 1;

        public float value
        {
            get { return current; }
            set { current = System.Math.Clamp(value, 0, maxValue); }
        }
    }

    public class Toggle : Behaviour
    {
        public bool isOn = true;
    }
}
