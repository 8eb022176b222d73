/*
 * Builds CardsReceivedViewData from card states. The clans variant takes only a trigger type, a
 * bingo provider and an auto-close flag, while the regular one also takes ace flags, spin data and
 * two int arrays of cards.
 */
using BRITEVEX.SlotoCardsBingo.API;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.View.ViewData
{
	public interface ICardsReceivedViewDataFactory
	{
		CardsReceivedViewData CreateClansViewData(CardState[] cardStates, string triggerType, IBingoCardsProvider bingoCardsProvider, bool isAutoClose);
		CardsReceivedViewData CreateViewData(
			CardState[] cardStates,
			string triggerType,
			IBingoCardsProvider bingoCardsProvider,
			bool isAutoClose,
			bool showAce,
			int spinsTotal,
			GetAceSpinsCommandResponse spinsMap,
			int[] newCards,
			int[] innerCircleCards);
	}
}
