// Stand-in written from the program's callers: namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Util is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Util
{
}
