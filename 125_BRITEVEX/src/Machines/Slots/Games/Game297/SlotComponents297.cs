/*
 * Builds the slot component set for game 297 from the default set. Configure swaps default
 * components for game-specific types and appends components that have no default counterpart.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Games.Game297.Slot;

namespace BRITEVEX.Machines.Slots.Games.Game297
{
    class SlotComponents297 : DefaultSlotComponents
    {
        public SlotComponents297(ComponentFactory serviceLocator, SlotContext slotContext) : base(serviceLocator, slotContext)
        {
        }

        /// <summary>
        /// Every Replace names a default component type and the type that takes its place; each
        /// call here passes false as the third argument, whose meaning the base class defines.
        /// </summary>
        protected override void Configure()
        {
            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponentOld), false);
            
            Replace(typeof(EndSpinCompositeEventHandlerComponent), typeof(KingGoldCompositeEventHandlerComponent), false);
           

            // Append adds a component alongside the existing ones instead of substituting for one.
            Append(typeof(KingGoldWildFeatureComponent));

            // Add Free Spins Low music
            Append(typeof(FreeSpinsLowSoundComponent));

            // The action plan builder, popups, icon model, indicators, animations and balance
            // below are each swapped one for one.
            Replace(typeof(ActionPlanBuilderComponent), typeof(KingGoldActionPlanBuilderComponent), false);

            Replace(typeof(DefaultStartFreespinPopupComponent), typeof(AdditionalStartFreespinPopupComponent), false);

            Replace(typeof(IconModelComponent), typeof(KingGoldIconModelComponent), false);

            Replace(typeof(FreeSpinsIndicatorComponent), typeof(KingGoldFreeSpinIndicatorComponent), false);

            Replace(typeof(FreespinAnimationComponent), typeof(KingGoldFreespinAnimationComponent), false);

            Replace(typeof(GiftPopupsComponent), typeof(KingGoldGiftPopupsComponent), false);

            Replace(typeof(EndFreespinPopupComponent), typeof(KingGoldEndFreespinPopupComponent), false);

            Replace(typeof(BalanceComponent), typeof(KingGoldBalanceComponent), false);
        }
    }
}
