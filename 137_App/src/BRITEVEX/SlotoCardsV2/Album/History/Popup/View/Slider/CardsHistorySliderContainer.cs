// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.History.Popup.View.Slider.CardsHistorySliderContainer is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.View.Slider
{
    public partial class CardsHistorySliderContainer
    {
    }
}
