/*
 * Sets up this slot's component list from the defaults. It swaps in the bottom panel, free-spin
 * start popup, action plan builder, icon model and stacked-scatter promotion components, then
 * appends welcome, infinite free-spin and promotion animation components. Finally it configures
 * the popup's sound name.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Components.Promotions.StackedScatter;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Games.Game305.Slot;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Game305
{
    internal class SlotComponents305 : DefaultSlotComponents
    {
        public SlotComponents305(ComponentFactory controllerContext, SlotContext slotContext)
            : base(controllerContext, slotContext)
        {
        }

        protected override void Configure()
        {
            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponentOld), false);
            Replace(typeof(DefaultStartFreespinPopupComponent), typeof(TickableAdditionalStartFreespinPopupComponent), false);
            Replace(typeof(ActionPlanBuilderComponent), typeof(KissVampireActionPlanBuilderComponent), false);
            Replace(typeof(IconModelComponent), typeof(KissVampireIconModelComponent), false);
            Replace(typeof(PromotionsInitializeComponent), typeof(StackedScatterPromoInitializeComponent), false);
            Append(typeof(WelcomeSoundComponent));
            Append(typeof(FreeSpinsInfiniteSoundComponent));
            Append(typeof(StackedScatterPromoAnimationComponent));

            Configure<TickableAdditionalStartFreespinPopupComponent>(c =>
            {
                // "reels_free_spin" is also the node id where KissVampireActionPlanBuilder looks
                // for the free-spin background sound.
                c.SoundName = "reels_free_spin";
            });
        }
    }
}
