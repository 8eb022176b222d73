// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.UnlockShinySets.Api.UnlockShinySetsShowMode is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.UnlockShinySets.Api
{
    public partial class UnlockShinySetsShowMode
    {
        public static dynamic FromRestore { get; set; }
        public static dynamic UnlockedShinySets { get; set; }
    }
}
