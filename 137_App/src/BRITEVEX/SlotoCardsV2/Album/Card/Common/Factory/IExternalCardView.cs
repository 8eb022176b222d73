// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory.IExternalCardView is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory
{
    public partial interface IExternalCardView
    {
    }
}
