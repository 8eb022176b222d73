// Stand-in for the shared collectibles library's card view model (BRITEVEX.Shared.Collectibles.ViewModel.CardViewModel):
// a card of the legacy album as a view shows it, with its ask-the-clan state.
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.Shared.Collectibles.ViewModel
{
    public class CardViewModel
    {
        public CardViewModel(CardModel model)
        {
            Model = model;
        }

        public CardModel Model { get; }

        public CardAskState AskPanelState { get; set; } = CardAskState.Default;

        /// <summary>The time to the next ask of the clan wall, shared by the cards the ask controller holds.</summary>
        public BRITEVEX.Wall.API.WallTrade.WallTradeNextAskTimer TimeToNextAskTimer { get; set; }
    }
}
