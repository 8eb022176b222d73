// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.FortuneReelReplaceMiddleReelRule is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels
{
    public partial class FortuneReelReplaceMiddleReelRule
    {
        public static void SetMode(dynamic currentMiddleReelMode) { }
    }
}
