/*
 * Shows free-spin gift popups when the slot state machine enters its gift-spin and recovery
 * states, then calls Resume on the state machine. OnStart and OnStop attach and detach the three
 * state handlers as a pair. Free-spin recovery may show a popup for the non-gift spins and then,
 * when an art engine is supplied, plays an animation before resuming. Both popup helpers first
 * wait for the same remote asset bundle and skip the popup when it is not ready, so the handlers
 * still reach Resume.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Extensions;
using Monosyne.Ext;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.View;
using BRITEVEX.AnimationActions;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.UI.Popups.FreeSpinsGift;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents
{
    class GiftPopupsComponent : SlotComponentBase
    {
        private readonly UIFactory _uiFactory;
        private readonly IOverlayFactory _loadingOverlayFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        /// <summary>
        /// Optional dependency; when null, free-spin recovery resumes without playing any
        /// animation.
        /// </summary>
        private readonly ArtEngineComponent _artMainEngine;

        public GiftPopupsComponent(UIFactory uiFactory,
            IOverlayFactory loadingOverlayFactory,
            IRemoteAssetsHandler assetsHandler,
            ArtEngineComponent artMainEngine = null)
        {
            _uiFactory = uiFactory;
            _loadingOverlayFactory = loadingOverlayFactory;
            _assetsHandler = assetsHandler;
            _artMainEngine = artMainEngine;
        }


        protected override void OnStart()
        {
            StateMachine.BeginGiftSpins.ParamedEntered += OnBeginGiftSpins;
            StateMachine.FreeSpinRecovery.ParamedEntered += OnFreeSpinRecovery;
            StateMachine.GiftSpinRecovery.ParamedEntered += OnGiftSpinRecovery;
        }

        protected override void OnStop()
        {
            StateMachine.BeginGiftSpins.ParamedEntered -= OnBeginGiftSpins;
            StateMachine.FreeSpinRecovery.ParamedEntered -= OnFreeSpinRecovery;
            StateMachine.GiftSpinRecovery.ParamedEntered -= OnGiftSpinRecovery;
        }

        protected async virtual void OnFreeSpinRecovery(SpinResponseEx current, SpinResponseEx previous)
        {
            // A popup appears only when some spins are gifts and some are not; for example 10 free
            // spins with 4 gifts shows 6, while 0 gifts or all-gift spins show nothing.
            if (current.FreeSpins.Count > current.GiftFreeSpins && current.GiftFreeSpins > 0)
            {
                await ShowFreeSpinsLeftPopup(current.FreeSpins.Count - current.GiftFreeSpins);
            }
            if (_artMainEngine != null)
            {
                // Resume is queued as the last step of the series, so it runs only after the
                // recovery animation has finished.
                var actionFadeOff = new FuncIntervalAction(() => StateMachine.Resume(), true);
                // The lazy wrapper defers building the animation until the series reaches this
                // step.
                var action = new GCFriendlyLazyAction(() => _artMainEngine.BuildAnimation("StateMachine.FreeSpinRecovery.Entered"));
                var mainSeq = new QuickSeriesAction(action, actionFadeOff);
                GameEnvironment.RootScene.StartActionAsync(mainSeq);
            }
            else
            {
                this.StateMachine.Resume();
            }
        }


        protected async virtual void OnBeginGiftSpins(SpinResponseEx current, SpinResponseEx previous)
        {
            // Resume is called only after the popup task completes, including the case where
            // assets were not ready and no popup appeared.
            await ShowGiftSpinsLeftPopup(current.GiftFreeSpins);
            this.StateMachine.Resume();
        }

        protected virtual void OnGiftSpinRecovery(SpinResponseEx current, SpinResponseEx previous)
        {
            // Gift-spin recovery shows no popup and resumes immediately.
            this.StateMachine.Resume();
        }

        protected virtual async Task ShowFreeSpinsLeftPopup(int count)
        {
            // Waits for the shared popup asset; StopToken lets the wait end when the component
            // stops, and the overlay factory supplies the loading overlay shown meanwhile.
            var isReady = await _assetsHandler.RequestAndWait("free_spin_gifts_popup", StopToken, ViewContext, _loadingOverlayFactory);
            if (isReady)
            {
                await this.CreateAndShowPopup(_loadingOverlayFactory, () => _uiFactory.CreateAndInitialize<FreeSpinsGiftPopup>().WithFreeSpinsCount(count));
            }
        }

        protected virtual async Task ShowGiftSpinsLeftPopup(int count)
        {
            var isReady = await _assetsHandler.RequestAndWait("free_spin_gifts_popup", StopToken, ViewContext, _loadingOverlayFactory);
            if (isReady)
            {
                // Same popup type as the free-spins case, but configured through the gift-spins
                // setter.
                await this.CreateAndShowPopup(_loadingOverlayFactory, () => _uiFactory.CreateAndInitialize<FreeSpinsGiftPopup>().WithGiftSpisCount(count));
            }
        }
    }
}
