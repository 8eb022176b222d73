/*
 * Holds one StickyIconsAnimator built on the reel engine in OnInitialize, which the free-spin
 * animation component uses for all sticky overlay work.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.StickyIcons;

namespace BRITEVEX.Machines.Slots.Games.Game348.Slot
{
    internal class DespicableWolfIconAnimatorComponent : SlotComponentBase
    {
        public StickyIconsAnimator WildActivator { get; private set; }

        protected override void OnInitialize()
        {
            WildActivator = new StickyIconsAnimator(GameEnvironment.ReelEngine);
        }
    }
}
