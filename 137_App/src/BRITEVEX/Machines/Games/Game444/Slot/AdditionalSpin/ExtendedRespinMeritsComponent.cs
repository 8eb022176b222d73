// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game444.Slot.AdditionalSpin.ExtendedRespinMeritsComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game444.Slot.AdditionalSpin
{
    public partial class ExtendedRespinMeritsComponent : global::BRITEVEX.Machines.Slots.Components.Merits.MeritsComponent
    {
    }
}
