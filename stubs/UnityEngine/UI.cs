// Stand-in of Unity's UI parts (plain: nothing is drawn): Button, Image and Text as state.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Max(0, Math.Min(1, value)); }
        }
    }

    public class Button : Behaviour
    {
        public Image image
        {
            get { return GetComponent<Image>(); }
        }
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
