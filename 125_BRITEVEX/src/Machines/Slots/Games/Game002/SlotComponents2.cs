/*
 * Adjusts Game002's default slot component set. Register runs the base registration first and then
 * edits the set. It removes AnticipatorActivatorComponent and DefaultStartFreespinPopupComponent.
 * It replaces the balance, action plan builder, free-spins indicator, icon enumerator, promotions
 * initializer and bottom panel components with ManualBalanceComponent,
 * RegularWildActionPlanBuilderComponent, CustomFreeSpinsIndicatorComponent,
 * SmartFakeReelsGameConfigIconEnumeratorComponent, ProgressivePromotionInitializeComponent and
 * FaceliftBottomPanelComponentOld. Finally it appends FreeSpinsInfiniteSoundComponent and
 * ProgressivePromotionPanelComponent.
 */
namespace BRITEVEX.Machines.Slots.Games.Game002
{
    using Components;
    using Components.BottomPanelComponents;
    using Components.Infra;
    using Components.Promotions;
    using Components.Promotions.Progressive;
    using Common.IconEnumerators;
    using Common.ManualBalance;
    using Info;

    internal class SlotComponents2 : DefaultSlotComponents
    {
        public SlotComponents2(ComponentFactory controllerContext, SlotContext slotContext)
            : base(controllerContext, slotContext)
        {
        }

        protected override void Register()
        {
            base.Register();

            Remove(typeof(AnticipatorActivatorComponent));
            Remove(typeof(Components.PopupsComponents.DefaultStartFreespinPopupComponent));

            Replace(typeof(BalanceComponent), typeof(ManualBalanceComponent), false);
            Replace(typeof(Components.ActionPlanBuilderComponent), typeof(Common.RegularWildActionPlanBuilderComponent), false);
            Replace(typeof(FreeSpinsIndicatorComponent), typeof(CustomFreeSpinsIndicatorComponent), false);
            Replace(typeof(IconEnumeratorComponent), typeof(SmartFakeReelsGameConfigIconEnumeratorComponent), false);
            Replace(typeof(PromotionsInitializeComponent), typeof(ProgressivePromotionInitializeComponent), false);

            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponentOld), false);

            Append(typeof(FreeSpinsInfiniteSoundComponent));

            Append(typeof(ProgressivePromotionPanelComponent));
        }
    }
}
