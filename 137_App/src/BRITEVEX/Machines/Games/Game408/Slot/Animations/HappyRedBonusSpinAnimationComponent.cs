// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game408.Slot.Animations.HappyRedBonusSpinAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game408.Slot.Animations
{
    public partial class HappyRedBonusSpinAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
