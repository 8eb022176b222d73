/*
 * Rounds coins to whole units with halves away from zero, so 1234.5 becomes 1235, then
 * comma-formats.
 */
using System;
using Monosyne.Ext;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Presenter
{
    public class CoinsFullValueFormatter : ICoinsFullValueFormatter
    {
        public string Format(double value) =>
            Math.Round(value, MidpointRounding.AwayFromZero).ToCommaSeparatedString();
    }
}
