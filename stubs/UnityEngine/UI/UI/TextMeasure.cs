// Part of the UnityEngine.UI stand-in (not a Unity type): a rough size of a text for the
// preferred sizes of Text and TMP texts, since no font is rasterised. Each character counts a
// share of the font size; rich-text tags take no room.
using System.Text.RegularExpressions;

namespace UnityEngine.UI
{
    internal static class TextMeasure
    {
        private static readonly Regex Tags = new Regex("<[^<>]*>");

        private static float CharWidth(char c)
        {
            if (c == ' ')
                return 0.28f;
            if (c >= 0x2E80)
                return 1f;
            if (char.IsUpper(c) || char.IsDigit(c))
                return 0.62f;
            return 0.5f;
        }

        private static string[] Lines(string text, bool richText)
        {
            if (string.IsNullOrEmpty(text))
                return new string[0];
            if (richText)
                text = Tags.Replace(text, "");
            return text.Replace("\r", "").Split('\n');
        }

        public static float Width(string text, float fontSize, bool richText)
        {
            float max = 0f;
            foreach (string line in Lines(text, richText))
            {
                float w = 0f;
                foreach (char c in line)
                    w += CharWidth(c);
                max = Mathf.Max(max, w);
            }
            return max * fontSize;
        }

        public static float Height(string text, float fontSize, float lineSpacing, bool richText)
        {
            int lines = Lines(text, richText).Length;
            if (lines == 0)
                return 0f;
            return fontSize * 1.15f * (1 + (lines - 1) * lineSpacing);
        }
    }
}
