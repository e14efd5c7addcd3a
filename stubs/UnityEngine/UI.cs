// Stand-in for Unity's engine: the UI components (UnityEngine.UI). Nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;

        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp01(value);
        }

        public RectTransform rectTransform => GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>();
    }

    public class Button : Behaviour { }

    public class Text : Behaviour
    {
        public string text = string.Empty;
    }
}

namespace UnityEngine.SceneManagement
{
    // The scripts import this namespace but use nothing of it.
    public static class SceneManager { }
}
