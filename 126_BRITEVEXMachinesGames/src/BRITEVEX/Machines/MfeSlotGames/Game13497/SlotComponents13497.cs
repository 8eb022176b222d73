/*
 * Configures game 13497 as game 13488's component set with one addition. After the inherited icon
 * renderer setup, both the static and the animated multi-engine icon render components get an icon
 * comparer factory at index 0, built from PanicShoppingConstants.
 */
using BRITEVEX.Machines.MfeSlotGames.Game13488;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
namespace BRITEVEX.Machines.MfeSlotGames.Game13497
{
    public class SlotComponents13497 : SlotComponents13488
    {
        public SlotComponents13497(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }

        protected override void ConfigureIconRenderer()
        {
            // Calling the base first keeps all of 13488's renderer configuration; the two calls
            // below are added after it.
            base.ConfigureIconRenderer();

            Configure<MultiEngineIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(PanicShoppingConstants.IconComparerInfos));
            });
            Configure<MultiEngineAnimIconRenderObjectComponent>(c =>
            {
                c.SetIconComparerFactory(0, new GroupIconComparerFactory(PanicShoppingConstants.IconComparerInfos));
            });
        }
    }
}
