// Stand-in written from the program's callers: Monosyne.Actions.Interval.FeatureContext is used here but not held by this program.

namespace Monosyne.Actions.Interval
{
    public partial class FeatureContext
    {
        public FeatureContext() { }
        public FeatureContext(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previous, global::BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto.PositionOnReelsDto positionOnReelsDto, dynamic animationPlayer) { }
    }
}
