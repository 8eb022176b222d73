// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.UnlockShinySets.Api.CheckUnlockedShinySetsResult is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.UnlockShinySets.Api
{
    public partial class CheckUnlockedShinySetsResult
    {
        public virtual bool HasUnlockedShinySets { get; set; }
    }
}
