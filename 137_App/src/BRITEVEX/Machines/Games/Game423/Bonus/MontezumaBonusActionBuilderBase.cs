// Stand-in: machine 423's own bonus animations are not in the tree (machine 457 re-skins them); the plain pick round: the
// start and the pick play only what the machine adds (the first item is the regular free spins, the second the super ones).
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;

namespace BRITEVEX.Machines.Games.Game423.Bonus
{
    public class MontezumaBonusActionBuilderBase : BonusActionBuilderBase
    {
        public override AbstractIntervalAction BuildStartAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto) =>
            BuildAdditionalStartAnimation(bonusView, bonusGameDto);

        public override AbstractIntervalAction BuildRestoreAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto) =>
            BuildAdditionalStartAnimation(bonusView, bonusGameDto);

        public override AbstractIntervalAction BuildItemClickAnimation(BonusViewBase bonusView, int selectedIndex, BonusDtoBase bonusDtoBase) =>
            BuildAdditionalItemClickAnimation(bonusView, bonusDtoBase, selectedIndex == 0 ? PickItemState.RegularFreeSpins : PickItemState.SuperFreeSpins);

        public override AbstractIntervalAction BuildResponseAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto) => new EmptyIntervalAction(0);

        public override AbstractIntervalAction BuildFinishAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto) => new EmptyIntervalAction(0);

        protected virtual AbstractIntervalAction BuildAdditionalItemClickAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto, PickItemState state) =>
            new EmptyIntervalAction(0);

        protected virtual AbstractIntervalAction BuildAdditionalStartAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto) =>
            new EmptyIntervalAction(0);
    }
}
