/*
 * Mutable pair of action builders shared by reference; both fields stay null until assigned.
 */
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;

namespace BRITEVEX.Machines.Games.Game503.Bonus
{
    public class GetMeAStoryJPBonusActionBuilderHolder
    {
        public IActionBuilder ActionBuilder;
        public IActionBuilder GoldItemAnimationContinueBuilder;
    }
}
