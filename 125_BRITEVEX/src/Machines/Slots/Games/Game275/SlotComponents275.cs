/*
 * Configures the component set for this slot on top of the defaults: five default component types
 * are replaced with game-specific ones, including the free-spin popup and state machine defined
 * alongside, and two extra components are appended.
 */
using BRITEVEX.AutofacExtensions.Models;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Environment;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds;
using BRITEVEX.Machines.Slots.Components.Sounds;
// using BRITEVEX.Machines.Slots.Games.Common.GameTime; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.Games.Game275.Slot;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Game275
{
    internal class SlotComponents275 : DefaultSlotComponents
    {
        public SlotComponents275(ComponentFactory controllerContext, SlotContext slotContext) : base(controllerContext, slotContext)
        {
        }

        protected override void Configure()
        {
            // Each call names the default type first and its replacement second.
            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponentOld));
            Replace(typeof(ReelSoundModelComponent), typeof(NSoundsReelSoundModelComponent));
            Replace(typeof(DefaultStartFreespinPopupComponent), typeof(WildAndFreeStartFreespinPopupComponent));
            Replace(typeof(GameStateMachineComponent), typeof(WildAndFreeStateMachineComponent));
            Replace(typeof(IconModelComponent), typeof(DividedIconModelComponent));
            
            // Appended components are added in addition to the defaults rather than substituting
            // any of them.
            Append(typeof(FreeSpinsSoundWithStatesComponent));
            Append(typeof(StickyWildsPromotionPanelComponent));
        }
    }
}
