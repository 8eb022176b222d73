// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game444.Slot.AdditionalSpin.MyDearPuppyRespinAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game444.Slot.AdditionalSpin
{
    public partial class MyDearPuppyRespinAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
