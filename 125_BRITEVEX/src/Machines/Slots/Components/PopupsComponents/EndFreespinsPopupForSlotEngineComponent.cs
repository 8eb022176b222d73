/*
 * Replaces the end-of-free-spins popup with an art-engine animation, then waits for a
 * FinishFSAnims feature event that carries the sharing choice. OnEndOfFreeSpinsEntered plays the
 * animation in the game view context and subscribes on the event bus. The event handler stores the
 * result in _result and calls Next, which ends the subscription, resumes the state machine and
 * applies the sharing choice. Next then waits for the next-frame pass, shows the mega-win popup
 * and signals completion. Win amounts include the initial amount through
 * FreeSpinWinAmountCalculator.
 */
using System;
using Core;
using Monosyne;
using Monosyne.Components;
using Monosyne.Threading;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents
{
    public class EndFreespinsPopupForSlotEngineComponent : EndFreespinsWithCoinsSharePopupComponent
    {
        private readonly MachinesEventAggregator _machinesEventAggregator;
        private readonly ArtEngineComponent ArtMainEngine;

        protected readonly AnimationPlayerComponent AnimationPlayerComponent;

        private readonly global::EventBus.IEventBusSubscriber _eventBusSubscriber;

        private IDisposable _subscription;

        /// <summary>
        /// Set by the event handler just before Next reads it.
        /// </summary>
        private OperationResult<SharingPopupResult> _result;

        public EndFreespinsPopupForSlotEngineComponent(EndFreespinsWithCoinsSharePopupComponentHolder componentHolder,
            AnimationPlayerComponent animationPlayerComponent, MachinesEventAggregator machinesEventAggregator,
            global::EventBus.IEventBusSubscriber eventBusSubscriber = null, ArtEngineComponent artMainEngine = null) : base(componentHolder)
        {
            
            _machinesEventAggregator = machinesEventAggregator;
            ArtMainEngine = artMainEngine;
            AnimationPlayerComponent = animationPlayerComponent;
            _eventBusSubscriber = eventBusSubscriber;
        }
        protected override void OnEndOfFreeSpinsEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            if (current.TotalFreeSpins == 0)
            {
                ResumeStateMachine();
                return;
            }

            SetViewContext(GameViewContext);

            // The completion callback passed here does nothing; the sequence continues only when
            // the FinishFSAnims event arrives.
            AnimationPlayerComponent.PlayAnimationAndSubscribe("OnEndOfFreeSpinsEntered",
                ArtMainEngine.BuildAnimation("OnEndOfFreeSpinsEntered"), id => { });

            _subscription = _eventBusSubscriber.Subscribe<ArtEngine.Base.ArtEngine.Exec.FeatureDtoEvent>("ConfigEvents", "FinishFSAnims", featureDtoEvent =>
            {
                _result = featureDtoEvent.Result;
                Next(current, previous);
            });
        }

        private async void Next(SpinResponseEx current, SpinResponseEx previous)
        {
            // Ends the event subscription before any await.
            _subscription.Dispose();
            if (StopToken.IsCancellationRequested)
            {
                return;
            }
            _machinesEventAggregator.DisableBottomPanel.Raise();
            ResumeStateMachine();
            // A cancelled result leaves the stored sharing preference unchanged and shares
            // nothing.
            if (!_result.IsCancelled)
            {
                // Saves whether sharing was chosen, so the setting becomes false for any other
                // non-cancelled result.
                MachinePopupSharingSettings.MachinePopupSharingEnabled.Value = _result.Result == SharingPopupResult.ShareToSocialNetworks;
                if (_result.Result == SharingPopupResult.ShareToSocialNetworks)
                {
                    await ShareCoinsAfterFreeSpins(current);
                }
            }

            if (StopToken.IsCancellationRequested)
            {
                return;
            }
            // Continues on the game's NextFrameActionPass before the mega-win popup, and a stop
            // check follows each await.
            await SwitchContext.To(((GameComponent) GameEnvironment.RootScene).Game.NextFrameActionPass);
            if (StopToken.IsCancellationRequested)
            {
                return;
            }
            // Passes GlobalViewContext directly, without the lock that the base ShowSharingPopups
            // takes.
            await ShowMegaWinPopup(current, GlobalViewContext);

            if (StopToken.IsCancellationRequested)
            {
                return;
            }
            _machinesEventAggregator.EnableBottomPanel.Raise();
            NotifyEndFreeSpinsPopupShown();
        }

        protected override double GetFreeSpinsWinAmount(SpinResponseEx response)
        {
            return FreeSpinWinAmountCalculator.CalculateWithInitialAmount(response);
        }
    }
}
