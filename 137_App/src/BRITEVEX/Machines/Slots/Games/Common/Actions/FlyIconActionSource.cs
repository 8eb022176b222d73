// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.FlyIconActionSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions
{
    public partial class FlyIconActionSource
    {
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetChangeIconAction(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo flyIconInfo) => default;
        public virtual global::ReelsEngine.ReelEngine ReelEngine { get; set; }
    }
}
