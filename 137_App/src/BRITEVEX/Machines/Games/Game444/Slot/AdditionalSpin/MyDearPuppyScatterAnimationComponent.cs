// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game444.Slot.AdditionalSpin.MyDearPuppyScatterAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game444.Slot.AdditionalSpin
{
    public partial class MyDearPuppyScatterAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
