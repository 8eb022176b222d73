// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.FeatureContext is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents
{
    public partial class FeatureContext
    {
        public FeatureContext() { }
        public FeatureContext(global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx startGameResponse, dynamic arg1, dynamic arg2, dynamic arg3) { }
    }
}
