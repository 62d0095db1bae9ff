// Stand-in for the Unity engine (not a rebuild): uGUI's Text, Image and Button, and the immediate-mode GUI,
// whose Button is true when the host's click falls inside it under GUI.matrix.
using System;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        float fadeFrom, fadeTo, fadeTime, fadeDuration;
        bool fading, fadeUnscaled;

        /// <summary>Fades the alpha to <paramref name="alpha"/> over the duration, in unscaled or scaled time.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            fadeFrom = color.a;
            fadeTo = alpha;
            fadeTime = 0;
            fadeDuration = duration;
            fadeUnscaled = ignoreTimeScale;
            fading = true;
        }

        internal override void Tick()
        {
            if (!fading) return;
            fadeTime += fadeUnscaled ? Engine.FrameTime : Time.deltaTime;
            float k = fadeDuration > 0 ? Math.Min(1, fadeTime / fadeDuration) : 1;
            color.a = fadeFrom + (fadeTo - fadeFrom) * k;
            fading = k < 1;
        }
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public override string ToString() { return "\"" + text + "\" " + color; }
    }

    public class Image : Graphic
    {
        public float fillAmount = 1f;
        public override string ToString() { return "fill " + fillAmount.ToString("0.00") + " " + color; }
    }

    public class Button : Behaviour { }
}

namespace UnityEngine
{
    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static void Box(Rect position, string text) { }

        /// <summary>True once for the host's click inside the button; the click is then used up.</summary>
        public static bool Button(Rect position, string text)
        {
            if (Engine.click == null || !position.Contains(matrix.InversePoint(Engine.click.Value))) return false;
            Engine.click = null;
            return true;
        }
    }

    public static class GUILayout
    {
        public static void Label(string text) { }
    }
}
