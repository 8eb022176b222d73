/*
 * Builds the end-of-free-spins popup, choosing a win or lose scene from the free-spin win amount.
 * It forwards the popup's events into the component tree through its parent, both down and up.
 */
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using Core.Controllers.Infra.Events;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Machines.Slots.Games.Game352.Slot.Popups;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot
{
    class PearlIslandEndFreespinsPopupComponent : SeparatedEndFreespinsPopupComponent, ISlotEventDispatcher
    {
        public PearlIslandEndFreespinsPopupComponent(EndFreespinsWithCoinsSharePopupComponentHolder componentHolder)
            : base(componentHolder)
        { }

        protected override PopupV3<SharingPopupResult> CreateSharingPopup(SpinResponseEx current, SpinResponseEx previous)
        {
            // Amounts at or below 0.01 count as no win, so 0.01 loads the lose scene and 0.02 the
            // default scene; sharing is offered only on a win and when CanShare allows it.
            var hasWin = current.FreeSpinsAmount > 0.01;
            var result = hasWin ? MachinesUIFactory.CreateAndInitialize<PearlIslandEndFreespinsPopup>()
                : MachinesUIFactory.CreateAndInitialize<PearlIslandEndFreespinsPopup>("slot/popups/freespins/lose/scene.object", ContentSystem.Scenes.SceneVersion.SF150);
            // Gives the popup this component as its dispatcher, whose Dispatch and Bubble pass
            // events down or up through Parent.
            result.WithEventDispatcher(this);
            result.WithParams(current.FreeSpinsAmount);
            result.WithSpinsWin(current.TotalFreeSpins);
            result.WithBgSound(true);
            result.WithSharing(hasWin && CanShare);
            result.WithSharingState(MachinePopupSharingSettings.MachinePopupSharingEnabled.Value);
            return result;
        }

        public void Dispatch(IEvent e)
        {
            Parent.DispatchDivingEvent(e);
        }

        public void Bubble(IEvent e)
        {
            Parent.DispatchBubblingEvent(e);
        }
    }
}
