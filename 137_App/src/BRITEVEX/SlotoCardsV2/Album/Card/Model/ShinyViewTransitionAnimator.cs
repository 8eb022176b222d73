using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.CardsView;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Model
{
    /// <summary>
    /// Switches sets in the shiny skins: the paging buttons are held off while the new set's cards are put in and
    /// their transition runs (the first fill has no transition).
    /// </summary>
    public class ShinyViewTransitionAnimator : ICardsViewTransitionAnimator
    {
        private readonly IAlbumSetCardsView _cardsView;
        private readonly ButtonNode _prevButton;
        private readonly ButtonNode _nextButton;

        public ShinyViewTransitionAnimator(IAlbumSetCardsView cardsView, ButtonNode prevButton, ButtonNode nextButton)
        {
            _cardsView = cardsView;
            _prevButton = prevButton;
            _nextButton = nextButton;
        }

        public async Task SwitchSet(AlbumSetCardsViewData set, bool initial, CancellationToken token)
        {
            _cardsView.SetCards(set, initial);
            if (initial)
                return;

            SetButtonsActive(false);
            try
            {
                await _cardsView.StartCardTransition();
            }
            finally
            {
                SetButtonsActive(true);
            }
        }

        private void SetButtonsActive(bool active)
        {
            if (_prevButton != null)
                _prevButton.Active = active;
            if (_nextButton != null)
                _nextButton.Active = active;
        }
    }
}
