// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers.IClansCardsReceivedCheckableTrigger is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers
{
    public partial interface IClansCardsReceivedCheckableTrigger
    {
    }
}
