/*
 * Shows the end-of-free-spins popup and then the mega-win popup, pausing the slot state machine
 * around them. EndFreespinPopupComponentHolder only bundles the constructor dependencies. When
 * EndOfFreeSpins is entered with nonzero TotalFreeSpins, the handler shows the popup in the global
 * view context, disables the bottom panel and resumes the state machine. It then shows the
 * mega-win popup under a lock on the global view context, re-enables the panel and dispatches
 * EndFreeSpinPopupCompleteEvent. Stop and liveness checks after each await end the sequence early.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Machines.Contracts.Operations;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Controllers.Infra;
using BRITEVEX.Machines.Controllers.Slots.PopupControllers;
using BRITEVEX.Machines.Controllers.Slots.PopupControllers.Lobby;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.UI.Popups;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Sharing.API;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents
{
    public class EndFreespinPopupComponentHolder
    {
        public readonly IOverlayFactory LoadingOverlayFactory;
        public readonly MachinesEventAggregator MachinesEventAggregator;
        public readonly MegaWinPopupComponent MegaWinComponent;
        public readonly ISharingAvailabilityProvider SharingAvailabilityProvider;

        public EndFreespinPopupComponentHolder(IOverlayFactory loadingOverlayFactory, MachinesEventAggregator machinesEventAggregator, MegaWinPopupComponent megaWinComponent, ISharingAvailabilityProvider sharingAvailabilityProvider)
        {
            LoadingOverlayFactory = loadingOverlayFactory;
            MachinesEventAggregator = machinesEventAggregator;
            MegaWinComponent = megaWinComponent;
            SharingAvailabilityProvider = sharingAvailabilityProvider;
        }
    }
    
    public class EndFreespinPopupComponent : SlotComponentBase
    {
        protected readonly IOverlayFactory LoadingOverlayFactory;
        protected readonly MachinesEventAggregator MachinesEventAggregator;

        private readonly MegaWinPopupComponent _megaWinComponent;

        /// <summary>
        /// True passes the win type and the free-spins win amount to the mega-win popup; false
        /// passes the whole response.
        /// </summary>
        public bool OnlyFreeSpinsAmountForMegaWin = true;
        
        public EndFreespinPopupComponent(EndFreespinPopupComponentHolder componentHolder)
        {
            LoadingOverlayFactory = componentHolder.LoadingOverlayFactory;
            MachinesEventAggregator = componentHolder.MachinesEventAggregator;
            _megaWinComponent = componentHolder.MegaWinComponent;
        }

        protected override void OnStart()
        {
            StateMachine.EndOfFreeSpins.ParamedEntered += OnEndOfFreeSpinsEntered;
        }

        protected override void OnStop()
        {
            StateMachine.EndOfFreeSpins.ParamedEntered -= OnEndOfFreeSpinsEntered;
        }

        protected virtual async void OnEndOfFreeSpinsEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            // With no free spins played, nothing is shown and the state machine continues at once.
            if (current.TotalFreeSpins == 0)
            {
                ResumeStateMachine();
                return;
            }

            SetViewContext(GlobalViewContext);
            await
                this.CreateAndShowPopup(LoadingOverlayFactory, () => CreatePopup(current), null,
                    ViewContext.ShowingBehaviorHelper.ConfigureScale(ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior(),
                        setting => { setting.ScaleTo = GameViewContext.View.TransformModel.Scale.X; }));
            // A stop during the popup ends the handler here, before the panel is disabled and
            // before ResumeStateMachine.
            if (StopToken.IsCancellationRequested)
            {
                return;
            }
            // Disabled before resuming, so the panel stays off through the mega-win popup until it
            // is enabled below.
            MachinesEventAggregator.DisableBottomPanel.Raise();
            ResumeStateMachine();
            await ShowSharingPopups(current);
            // Checks IsControllerAlive rather than StopToken before touching the panel again.
            if (!IsControllerAlive)
            {
                return;
            }

            MachinesEventAggregator.EnableBottomPanel.Raise();
            NotifyEndFreeSpinsPopupShown();
        }

        protected void NotifyEndFreeSpinsPopupShown()
        {
            // The completion event is dispatched only when both the environment and its dispatcher
            // exist.
            if (GameEnvironment != null && GameEnvironment.SlotEventDispatcher != null)
            {
                new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, EndFreeSpinPopupCompleteEvent.Default).Execute();
            }
        }

        protected virtual void ResumeStateMachine()
        {
            StateMachine.Resume();
        }

        protected virtual PopupV3<Unit> CreatePopup(SpinResponseEx current)
        {
            // The popup shows GetFreeSpinsWinAmount, which subclasses may override, together with
            // the TotalFreeSpins count.
            return MachinesUIFactory.CreateAndInitialize<EndFreeSpinPopup>().WithTotalWin(GetFreeSpinsWinAmount(current)).
                WithSpinsWin(current.TotalFreeSpins);
        }

        protected async Task ShowSharingPopups(SpinResponseEx current)
        {
            // The stop token is checked both before and after waiting for the lock, because
            // acquiring the lock is awaited and may take a while.
            if (StopToken.IsCancellationRequested)
            {
                return;
            }
            
            SetViewContext(GlobalViewContext);
            // The using block releases the lock only after the mega-win popup finishes.
            using (var lockedContext = await GlobalViewContext.Lock())
            {
                if (StopToken.IsCancellationRequested)
                {
                    return;
                }

                await ShowMegaWinPopup(current, lockedContext);
            }
        }

        protected Task ShowMegaWinPopup(SpinResponseEx response, IViewContext viewContext)
        {
            return OnlyFreeSpinsAmountForMegaWin
                ? _megaWinComponent.ShowPopup(response.WinType, GetFreeSpinsWinAmount(response), viewContext)
                : _megaWinComponent.ShowPopup(response);
        }

        /// <summary>
        /// The base amount is the response's FreeSpinsAmount, and it feeds both the end popup and
        /// the mega-win popup.
        /// </summary>
        protected virtual double GetFreeSpinsWinAmount(SpinResponseEx response)
        {
            return response.FreeSpinsAmount;
        }
    }
}
