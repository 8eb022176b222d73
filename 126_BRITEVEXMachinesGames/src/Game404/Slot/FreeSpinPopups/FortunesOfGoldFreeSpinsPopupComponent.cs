/*
 * Decides how the start of free spins is presented in this slot. When the spin counts as
 * additional free spins, a retrigger popup shows the extra count from CalculateFreeSpinsQuantity,
 * then two events are dispatched together and the state machine resumes. Otherwise the base popup
 * runs only for a FREE_SPINS scatter whose current response has no Win-type feature trigger, and
 * any other case just resumes the state machine.
 */
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.SlotEventDispatcher;
using System.Linq;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.UI.Popups;

namespace BRITEVEX.Machines.Games.Game404.Slot.FreeSpinPopups
{
    public class FortunesOfGoldFreeSpinsPopupComponent : CustomPathStartFreespinsPopupComponent
    {
        public FortunesOfGoldFreeSpinsPopupComponent(IOverlayFactory loadingOverlayFactory)
            : base(loadingOverlayFactory)
        {
        }

        /// <summary>
        /// Being async void, callers cannot await this, so the state machine resuming is what marks
        /// the end of the flow.
        /// </summary>
        protected override async void OnStartFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
			if(IsAdditionalFreespins(current, previous))
			{
                await this.CreateAndShowPopup(_loadingOverlayFactory, () => CreateAdditionalFreespinsPopup(current, previous));
                // If the component was disposed or stopped while the popup was open, it returns
                // without dispatching the events or resuming the state machine.
                if (DisposeToken.IsCancellationRequested || StopToken.IsCancellationRequested)
                    return;
                new DispatchMultipleEventCommand(GameEnvironment.SlotEventDispatcher, new Core.Controllers.Infra.Events.IEvent[]
                {
                    new SimpleEventWithId("ShowFreeSpinsIndicator"),
                    new SimpleEventWithId("StartFreeSpinAfterClosedWelcomePopup")
                }).Execute();
                StateMachine.Resume();
                return;
			}
			
            if (current.ScatterType == "FREE_SPINS" && !CurrentResponse.FeaturesTrigger.ByWinType(FeaturesType.Win).Any())
			{
                base.OnStartFreespins(current, previous);
			}
            else
            {
                StateMachine.Resume();
            }
        }
		
        private PopupV3<SharingPopupResult> CreateAdditionalFreespinsPopup(SpinResponseEx current, SpinResponseEx previous)
        {
            // Builds the retrigger popup marked as additional, with background sound and the
            // number of added free spins.
            return MachinesUIFactory.CreateAndInitialize<PartitionedStartFreespinsPopup>("slot/popups/freespins/retrigger.object")
                .WithFreespinCount(CalculateFreeSpinsQuantity(current, previous))
                .IsAdditional(true)
                .WithBgSound();
        }
    }
}
