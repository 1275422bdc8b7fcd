// Stand-in for Unity's UI (UnityEngine.UI) and TextMeshPro (TMPro): components that keep their colour
// or text. Not the packages: a plain replacement, written from what the scripts call.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);

        public override string ToString() => FormattableString.Invariant($"Image(alpha {color.a:F2})");
    }

    public class Text : Behaviour
    {
        public string text = "";

        public override string ToString() => $"Text({text})";
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.Behaviour
    {
        public string text = "";

        public override string ToString() => $"TextMeshPro({text})";
    }
}
