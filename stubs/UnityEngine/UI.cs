// Stand-in of Unity's UI parts (plain: nothing is drawn): Button, Image and Text as state.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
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
