// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.Card.Model.ShinyViewTransitionAnimator is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.Card.Model
{
    public partial class ShinyViewTransitionAnimator
    {
        public ShinyViewTransitionAnimator() { }
        public ShinyViewTransitionAnimator(global::BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction.IAlbumSetCardsView cardsView, global::Monosyne.Scene.V3.Widgets.ButtonNode prevButton, global::Monosyne.Scene.V3.Widgets.ButtonNode nextButton) { }
    }
}
