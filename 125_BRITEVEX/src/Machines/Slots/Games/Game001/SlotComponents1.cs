/*
 * Adjusts Game001's default slot component set in Configure. The bottom panel and the action plan
 * builder are swapped for alternative components, the infinite free-spins sound component is
 * appended, and the anticipator activator and the default free-spin start popup are removed.
 */
namespace BRITEVEX.Machines.Slots.Games.Game001
{
    using Components;
    using Components.BottomPanelComponents;
    using Components.Infra;
    using Common;
    using Info;

    internal class SlotComponents1 : DefaultSlotComponents
    {
        public SlotComponents1(
            ComponentFactory controllerContext,
            SlotContext slotContext)
            : base(controllerContext, slotContext)
        {
        }

        protected override void Configure()
        {
            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponentOld), false);
            Append(typeof(FreeSpinsInfiniteSoundComponent));
            Remove(typeof(AnticipatorActivatorComponent));

            Remove(typeof(Components.PopupsComponents.DefaultStartFreespinPopupComponent));
            Replace(typeof(Components.ActionPlanBuilderComponent), typeof(RegularWildActionPlanBuilderComponent), false);
        }
    }
}
