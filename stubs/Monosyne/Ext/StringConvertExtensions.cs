// Stand-in for the Monosyne engine's text-to-number helper (Monosyne.Ext): the number a text shows, its thousands
// separators dropped; 0 when it shows none.
using System.Globalization;

namespace Monosyne.Ext
{
    public static class StringConvertExtensions
    {
        public static float ConvertToFloat(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return 0f;
            return float.TryParse(text.Replace(",", string.Empty), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0f;
        }
    }
}
