/*
 * Clans config: login, lobby and slot trigger times as doubles, a card accumulation limit, an ace
 * trigger flag and an asset id for thanks.
 */
namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Configuration
{
	interface IClansCardsReceivedConfig
	{
		double LoginTriggerTime { get; }
		double LobbyTriggerTime { get; }
		double SlotTriggerTime { get; }

		int CardsAccumulationLimit { get; }
		bool AceTriggerEnabled { get; }
		string SayThanksAssetId { get; }
	}
}
