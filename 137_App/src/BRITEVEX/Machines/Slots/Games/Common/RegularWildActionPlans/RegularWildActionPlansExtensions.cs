// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.RegularWildActionPlans.RegularWildActionPlansExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.RegularWildActionPlans
{
    public static partial class RegularWildActionPlansExtensions
    {
        public static dynamic BuildStartSpinPlan(this global::BRITEVEX.Machines.Slots.Games.Common.RegularWildActionPlanBuilder self, global::ReelsEngine.BaseGame.Config.ISpinConfig config, global::ReelsEngine.IReelSoundModel sounds, global::ReelsEngine.BaseGame.Config.IAnticipationConfig anticipatorConfig) => default;
    }
}
