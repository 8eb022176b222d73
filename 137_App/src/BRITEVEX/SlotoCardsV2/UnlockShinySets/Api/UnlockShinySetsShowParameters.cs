// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.UnlockShinySets.Api.UnlockShinySetsShowParameters is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.UnlockShinySets.Api
{
    public partial class UnlockShinySetsShowParameters
    {
        public UnlockShinySetsShowParameters() { }
        public UnlockShinySetsShowParameters(string viewContextId, dynamic fromRestore) { }
    }
}
