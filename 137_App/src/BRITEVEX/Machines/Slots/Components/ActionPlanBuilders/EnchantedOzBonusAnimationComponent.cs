// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.ActionPlanBuilders.EnchantedOzBonusAnimationComponent is used here but not held by this program.
// Machine 289 puts it in the bonus animation's place, so it is of that kind.

namespace BRITEVEX.Machines.Slots.Components.ActionPlanBuilders
{
    public partial class EnchantedOzBonusAnimationComponent : global::BRITEVEX.Machines.Slots.Components.Animations.BonusAnimationComponent
    {
    }
}
