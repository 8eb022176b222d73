/*
 * Indication priority values. Members share values, so 1 and 2 each name several entries.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.View
{
	public enum IndicationPriorities
	{
        ConversionDouplicates = 2,
        RecomplitionIndication = 1,
        ShinyChallenge = 1,
        AceChallengeProgress = 2,
        ShinyWand = 2
	}
}
