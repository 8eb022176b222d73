// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game423.Bonus.MontezumaBonusActionBuilderBase is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game423.Bonus
{
    public partial class MontezumaBonusActionBuilderBase
    {
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildAdditionalItemClickAnimation(global::BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame.BonusViewBase bonusView, global::BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame.BonusDtoBase bonusGameDto, global::BRITEVEX.Machines.Games.Game423.Bonus.PickItemState state) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildAdditionalStartAnimation(global::BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame.BonusViewBase bonusView, global::BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame.BonusDtoBase bonusGameDto) => default;
    }
}
