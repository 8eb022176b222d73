/*
 * Builds Game040's slot component set by editing the defaults: it swaps in the older facelift
 * bottom panel and the Spinovations reel sound model, icon model, action plan builder and free
 * spins indicator, appends the always-stop-sound, scatter minigame and free spins sound
 * components, and removes the default start free spins popup.
 */
using BRITEVEX.Machines.Games.Game040.Slot;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game040
{
    class SlotComponents40 : DefaultSlotComponents
    {
        public SlotComponents40(ComponentFactory controllerContext, SlotContext slotContext)
            : base(controllerContext, slotContext)
        {
        }

        protected override void Configure()
        {
            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponentOld));
            Append(typeof(SpinovationsAlwaysStopSoundComponent));
            // SpinovationsActionPlanBuilderComponent takes this component as a constructor
            // argument.
            Append(typeof(SpinovationsScatterMinigameComponent));
          
            Append(typeof(SpinovationsFreeSpinsSoundWithStatesComponent));
            Remove(typeof(DefaultStartFreespinPopupComponent));
            Replace(typeof(ReelSoundModelComponent), typeof(SpinovationsReelSoundModelComponent));
            Replace(typeof(IconModelComponent), typeof(SpinovationsIconModelComponent));
            Replace(typeof(ActionPlanBuilderComponent), typeof(SpinovationsActionPlanBuilderComponent));
            Replace(typeof(FreeSpinsIndicatorComponent), typeof(SpinovationsFreeSpinsIndicatorComponent));
        }
    }
}
