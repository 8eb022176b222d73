// Stand-in for the Monosyne engine's color parsing: a "#RRGGBB" or "#RRGGBBAA" text (the "#" optional) as a color;
// a text that is no such color gives opaque white.
using System.Globalization;

namespace Monosyne
{
    public static class ColorExtensions
    {
        public static Color ToColor(this string text)
        {
            var hex = (text ?? string.Empty).Trim().TrimStart('#');
            if ((hex.Length != 6 && hex.Length != 8) ||
                !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
                return new Color(255, 255, 255, 255);
            if (hex.Length == 6)
                value = (value << 8) | 0xFF;
            return new Color((byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value);
        }
    }
}
