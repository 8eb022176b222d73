/*
 * Ends free spins with a popup that also asks whether to share the win, and carries out the share
 * when it is chosen. The holder adds MachinePopupSharingSettings to the base dependencies. The
 * entered handler awaits PresentEndFreespinPopup, then disables the bottom panel and resumes the
 * state machine. A completed result is stored as the sharing preference, and for
 * ShareToSocialNetworks, ShareCoinsAfterFreeSpins is awaited. The mega-win popup, the panel
 * re-enable and the completion event follow, as in the base component.
 */
using System;
using System.Threading.Tasks;
using Core;
using Core.UI;
using Core.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.AutofacExtensions.Controllers;
using Core.Controllers.Infra.Events;
using SF.Common.UI;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.GameSharing.API.Model;
using BRITEVEX.Machines.Controllers.Infra;
using BRITEVEX.Machines.Controllers.Slots.PopupControllers;
using BRITEVEX.Machines.Controllers.Slots.PopupControllers.Lobby;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Machines.Slots.Components.Infra.Events;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.UI.Popups;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.Sharing.API;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents
{
    public class EndFreespinsWithCoinsSharePopupComponentHolder
    {
        public readonly EndFreespinPopupComponentHolder BaseComponentHolder;
        public readonly MachinePopupSharingSettings MachinePopupSharingSettings;

        public EndFreespinsWithCoinsSharePopupComponentHolder(EndFreespinPopupComponentHolder baseComponentHolder, MachinePopupSharingSettings machinePopupSharingSettings)
        {
            BaseComponentHolder = baseComponentHolder;
            MachinePopupSharingSettings = machinePopupSharingSettings;
        }
    }
    
    public class EndFreespinsWithCoinsSharePopupComponent : EndFreespinPopupComponent
    {
        protected readonly MachinePopupSharingSettings MachinePopupSharingSettings;

        public EndFreespinsWithCoinsSharePopupComponent(EndFreespinsWithCoinsSharePopupComponentHolder componentHolder) : base(componentHolder.BaseComponentHolder)
        {
            MachinePopupSharingSettings = componentHolder.MachinePopupSharingSettings;
        }

        protected override async void OnEndOfFreeSpinsEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            // Zero free spins skip every popup and resume the state machine straight away.
            if (current.TotalFreeSpins == 0)
            {
                ResumeStateMachine();
                return;
            }
            SetViewContext(GlobalViewContext);

            var popupResult = await PresentEndFreespinPopup(current, previous);
            // Stopping during the popup ends the handler before the panel or the state machine is
            // touched.
            if (StopToken.IsCancellationRequested)
            {
                return;
            }
            MachinesEventAggregator.DisableBottomPanel.Raise();
            ResumeStateMachine();
            // Only a completed popup result updates the sharing preference; any other result keeps
            // the old value and shares nothing.
            if (popupResult.IsCompleted)
            {
                // For example, choosing ShareToSocialNetworks stores true and triggers the share
                // below, while any other completed choice stores false.
                MachinePopupSharingSettings.MachinePopupSharingEnabled.Value = popupResult.Result == SharingPopupResult.ShareToSocialNetworks;
                if (popupResult.Result == SharingPopupResult.ShareToSocialNetworks)
                {
                    await ShareCoinsAfterFreeSpins(current);
                }
            }
            
            if (StopToken.IsCancellationRequested)
            {
                return;
            }
            // Shown directly in GlobalViewContext without taking its lock.
            await ShowMegaWinPopup(current, GlobalViewContext);
            MachinesEventAggregator.EnableBottomPanel.Raise();
            NotifyEndFreeSpinsPopupShown();
        }

        protected virtual Task<OperationResult<SharingPopupResult>> PresentEndFreespinPopup(SpinResponseEx current, SpinResponseEx previous)
        {
            // The popup's scale is set to the game view's horizontal scale, as in the base
            // component.
            return this
                .CreateAndShowPopup(LoadingOverlayFactory, () => CreateSharingPopup(current, previous), null,
                    global::SF.Common.UI.ViewContext.ShowingBehaviorHelper.ConfigureScale(global::SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior(),
                        setting => { setting.ScaleTo = GameViewContext.View.TransformModel.Scale.X; }));
        }

        protected virtual PopupV3<SharingPopupResult> CreateSharingPopup(SpinResponseEx current, SpinResponseEx previous)
        {
            return MachinesUIFactory.CreateAndInitialize<PartitionedEndFreespinsPopup>()
                .WithParams(GetFreeSpinsWinAmount(current))
                .WithSpinsWin(current.TotalFreeSpins)
                .WithSharing(true)
                .WithSharingState(MachinePopupSharingSettings.MachinePopupSharingEnabled.Value).WithBgSound(true);
        }

        protected Task ShareCoinsAfterFreeSpins(SpinResponseEx current)
        {
            // The share carries the free-spins win amount, the spin count and the response's share
            // token for the CompleteFreeSpinsSharing event.
            var sharing = new CompleteFreeSpinsSharing(GetFreeSpinsWinAmount(current), current.TotalFreeSpins,
                current.ShareTokens.GetShareTokenForEvent(CompleteFreeSpinsSharing.Event));
            // The returned task finishes only when a handler of the dispatched event completes
            // this source, so awaiting callers wait for the share outcome.
            var source = new TaskCompletionSource<ShareResult>();
            var shareEvent = new SlotShareEvent(source, sharing, RegistrationReminderTriggers.Share);
            GameEnvironment.SlotEventDispatcher.Dispatch(shareEvent);
            return source.Task;
        }
    }
}
