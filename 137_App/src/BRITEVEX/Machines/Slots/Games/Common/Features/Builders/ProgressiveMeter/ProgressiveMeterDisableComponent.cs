// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ProgressiveMeter.ProgressiveMeterDisableComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ProgressiveMeter
{
    public partial class ProgressiveMeterDisableComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
