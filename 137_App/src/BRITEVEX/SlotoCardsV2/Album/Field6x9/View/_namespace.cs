// Stand-in written from the program's callers: namespace BRITEVEX.SlotoCardsV2.Album.Field6x9.View is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.Field6x9.View
{
}
