/*
 * Immutable pairing of a card id with its external card view; both values are set once in the
 * constructor and exposed through get-only properties.
 */
using BRITEVEX.SlotoCardsV2.API.Card;

namespace BRITEVEX.ShinyChallenge.Common.View
{
    public class ShinyChallengeCardViewData
    {
        public int CardId { get; }
        public IExternalCardView CardView { get; }

        public ShinyChallengeCardViewData(int cardId, IExternalCardView cardView)
        {
            CardId = cardId;
            CardView = cardView;
        }
    }
}
