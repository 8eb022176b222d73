/*
 * Three default ribbon text kinds: custom, ace pack and sloto cards received.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Model
{
	public enum RibbonDefaultTexts
	{
		CustomReceivedText,
		AcePackReceivedText,
		SlotoCardsReceivedText
	}
}
