/*
 * Internal trigger contract with one synchronous Check that returns a bool.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers
{
	internal interface ICardsReceivedCheckableTrigger
	{
		bool Check();
	}
}
