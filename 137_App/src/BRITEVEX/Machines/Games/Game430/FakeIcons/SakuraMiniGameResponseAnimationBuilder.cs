// Stand-in: machine 430's own picker response animation is not in the tree; the plain one (the picker stays shown for the
// duration given). needResetLock is stored only.
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public class SakuraMiniGameResponseAnimationBuilder : ChoiceTypeFreeSpinsMinigameResponseAnimationBuilder
    {
        private readonly bool _needResetLock;

        public SakuraMiniGameResponseAnimationBuilder(int duration, bool needResetLock) : base(duration, false)
        {
            _needResetLock = needResetLock;
        }
    }
}
