/*
 * Holds two public, settable action builder references, ActionBuilder and
 * GoldFrogAnimationContinueBuilder, that callers share.
 */
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;

namespace BRITEVEX.Machines.Games.Game398.Bonus
{
	class PrinceActionBuilderHolder 
    {
        public IActionBuilder ActionBuilder;

        public IActionBuilder GoldFrogAnimationContinueBuilder;
    }
}
