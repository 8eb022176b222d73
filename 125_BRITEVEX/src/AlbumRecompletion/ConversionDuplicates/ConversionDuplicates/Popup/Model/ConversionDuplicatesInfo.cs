/*
 * Immutable popup model holding the star count and coin reward copied from the conversion preview.
 */
#nullable enable
namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Model
{
    internal class ConversionDuplicatesInfo
    {
        public int AvailableStars { get; }
        public double CoinsReward { get; }

        public ConversionDuplicatesInfo(int stars, double coins)
        {
            AvailableStars = stars;
            CoinsReward = coins;
        }
    }
}
