using System;
using Monosyne.Ext;

namespace BRITEVEX.TextValueFormatter
{
    /// <summary>An amount as the game shows a prize: rounded down to whole coins, with comma-separated thousands.</summary>
    public static class FloorDigitFormatter
    {
        public static string Format(double value) => Math.Floor(value).ToCommaSeparatedString();
    }
}
