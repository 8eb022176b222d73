// Stand-in written from the program's callers: ReelsEngine.BaseGame.StateMachine.SoaringSpinsActionPlanBuilder is used here but not held by this program.

namespace ReelsEngine.BaseGame.StateMachine
{
    public partial class SoaringSpinsActionPlanBuilder : global::BRITEVEX.Contracts.Slots.AbstractActionPlanBuilder
    {
        public virtual dynamic BuildFreeSpinsLineAnimation(dynamic winLines, dynamic viewReels, global::ReelsEngine.BaseGame.Config.ISpinConfig arg2, global::ReelsEngine.IReelSoundModel arg3) => default;
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStartBonusRespinPlan(global::ReelsEngine.BaseGame.Config.ISpinConfig freeSpinConfig, global::ReelsEngine.IReelSoundModel freeSpinSoundModel, dynamic anticipationConfig, global::System.Collections.Generic.IEnumerable<int> arg3) => default;
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildStopBonusRespinPlan(dynamic winLines, dynamic viewReels, dynamic anticipationConfig, global::ReelsEngine.BaseGame.Config.ISpinConfig arg3, global::ReelsEngine.IReelSoundModel arg4, int respinCount, global::System.Collections.Generic.IEnumerable<int> arg6) => default;
    }
}
