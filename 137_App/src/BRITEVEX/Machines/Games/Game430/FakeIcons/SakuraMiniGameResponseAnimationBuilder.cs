// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game430.FakeIcons.SakuraMiniGameResponseAnimationBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public partial class SakuraMiniGameResponseAnimationBuilder
    {
        public SakuraMiniGameResponseAnimationBuilder() { }
        public SakuraMiniGameResponseAnimationBuilder(int duration, bool needResetLock) { }
    }
}
