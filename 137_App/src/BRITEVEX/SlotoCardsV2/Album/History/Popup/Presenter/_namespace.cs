// Stand-in written from the program's callers: namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.Presenter is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.Presenter
{
}
