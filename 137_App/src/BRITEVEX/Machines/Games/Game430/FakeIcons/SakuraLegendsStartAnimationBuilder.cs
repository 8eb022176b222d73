// Stand-in: machine 430's own picker start animation is not in the tree; the plain one (nothing played).
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;

namespace BRITEVEX.Machines.Games.Game430.FakeIcons
{
    public class SakuraLegendsStartAnimationBuilder : ChoiceTypeFreeSpinsMinigameStartAnimationBuilder
    {
    }
}
