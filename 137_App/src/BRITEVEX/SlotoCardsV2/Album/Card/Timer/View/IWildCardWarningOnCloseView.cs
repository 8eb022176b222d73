// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.Card.Timer.View.IWildCardWarningOnCloseView is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.Card.Timer.View
{
    public partial interface IWildCardWarningOnCloseView
    {
    }
}
