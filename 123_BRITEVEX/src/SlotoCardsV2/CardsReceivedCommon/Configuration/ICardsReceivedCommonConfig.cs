/*
 * Exposes one login trigger time as a double, in units the contract does not state.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Configuration
{
	interface ICardsReceivedCommonConfig
	{
		double LoginTriggerTime { get; }
	}
}
