// Stand-in for the shared collectibles library's set view model (BRITEVEX.Shared.Collectibles.ViewModel.SetViewModel):
// a set of the legacy album with a view model for each of its cards.
using System.Linq;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.Shared.Collectibles.ViewModel
{
    public class SetViewModel
    {
        public SetViewModel(SetModel model)
        {
            Model = model;
            CardViewModels = model.Cards.Select(card => new CardViewModel(card)).ToArray();
        }

        public SetModel Model { get; }

        public CardViewModel[] CardViewModels { get; }
    }
}
