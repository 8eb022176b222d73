// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.CardsReceived.Analytics.Unit is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Analytics
{
    public partial class Unit
    {
        public static global::BRITEVEX.SlotoCardsV2.CardsReceived.Analytics.Unit Nothing { get; set; }
    }
}
