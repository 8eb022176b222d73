/*
 * Floors before formatting, so fractions are cut rather than rounded: 1234.9 gives "1,234", and
 * the invariant culture keeps the comma separator.
 */
using System.Globalization;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Reward.Presenter
{
    /// <summary>
    /// Whole coins with thousands separators (1234567 → "1,234,567").
    /// </summary>
    internal class AlbumRecompletionRewardValueFormatter : IAlbumRecompletionRewardValueFormatter
    {
        public string Format(double coins) => System.Math.Floor(coins).ToString("N0", CultureInfo.InvariantCulture);
    }
}
