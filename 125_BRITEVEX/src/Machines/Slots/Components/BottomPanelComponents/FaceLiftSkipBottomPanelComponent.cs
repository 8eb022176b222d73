/*
 * Extends the facelift bottom panel with a skip mode for spins and max bet, and keeps a respin
 * total win display in step with the game. OnInitialize builds a max bet tooltip block from the
 * scene node named "skip_tooltip" and registers a spin skip presenter made from it. RegisterBlocks
 * keeps the base max bet and total win presenters under their skip and update types. OnStart hooks
 * the regular, free and gift spin state entries and the stop of free spins, and all four run the
 * same stop handler, which feeds the current response to the presenters and refreshes the total
 * win. OnStop removes those hooks before the base stops.
 */
using EventBus;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.UI.Panels;
using BRITEVEX.StaticAssetsLoadingSettings;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents
{
    internal class FaceliftSkipBottomPanelComponent : FaceliftBottomPanelComponent
    {

        /// <summary>
        /// The same object as the base MaxBetPresenter, held under its skip type. It is set in
        /// RegisterBlocks and used by the stop handler.
        /// </summary>
        protected MaxBetSkipPresenter MaxBetSkipPresenter;

        public SpinSkipPresenter SpinSkipPresenter;
        /// <summary>
        /// The same object as the base ShowTotalWinInfo, held as an update presenter so that bonus
        /// wins and spin responses can be pushed into it.
        /// </summary>
        protected IUpdateShowTotalWinInfoPresenter ShowRespinTotalWinInfoPresenter;

        public FaceliftSkipBottomPanelComponent(Game game, BetManager betManager, UIFactory uiFactory,
            IOverlayFactory loadingOverlayFactory, IPropertyProvider propertyProvider, 
            MachinesEventAggregator machinesEventAggregator, IEventBusPublisher eventBusPublisher, 
            AutospinFeature autospinFeature, ICompositeTotalBet compositeTotalBet, IInnerCircleAvailableSettings innerCircleAvailableSettings) 
            : base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, 
                eventBusPublisher, autospinFeature, compositeTotalBet, innerCircleAvailableSettings)
        {
        }

        protected override void OnInitialize()
        {

            base.OnInitialize();

            // The tooltip node is looked up from the root scene, not from the bottom panel, by the
            // name "skip_tooltip".
            var maxBetTooltip = new SkipTooltip(GameEnvironment.RootScene.BfSearch<ControlNode>("skip_tooltip"));

            var maxBetTooltipBlock = new MaxBetTooltipBlock(Game, maxBetTooltip, BetManager);

            RegisterSpinBlock(SpinSkipPresenter = PresenterFactory.CreateSpinSkipPresenter(maxBetTooltipBlock));
        }

        protected override void RegisterBlocks()
        {
            base.RegisterBlocks();
            // Both casts throw InvalidCastException unless the presenter factory produced these
            // types, as FaceliftSkipBottomPanelPresenterFactory does for the max bet presenter.
            MaxBetSkipPresenter = (MaxBetSkipPresenter)MaxBetPresenter;
            ShowRespinTotalWinInfoPresenter = (IUpdateShowTotalWinInfoPresenter)ShowTotalWinInfo;
        }

        protected override void OnStart()
        {
            base.OnStart();

            GameEnvironment.GameStateMachine.RegularSpin.Entered += RegularSpinOnEntered;
            GameEnvironment.GameStateMachine.FreeSpin.Entered += FreeSpinOnEntered;
            GameEnvironment.GameStateMachine.GiftSpin.Entered += GiftSpinOnEntered;
            GameEnvironment.SlotState.StopFreeSpins += SlotStateOnStopFreeSpins;
        }

        protected override void OnStop()
        {
            // Unhooks the same four handlers added in OnStart, so a stopped component no longer
            // reacts to spin state changes.
            GameEnvironment.GameStateMachine.RegularSpin.Entered -= RegularSpinOnEntered;
            GameEnvironment.GameStateMachine.FreeSpin.Entered -= FreeSpinOnEntered;
            GameEnvironment.GameStateMachine.GiftSpin.Entered -= GiftSpinOnEntered;

            GameEnvironment.SlotState.StopFreeSpins -= SlotStateOnStopFreeSpins;

            base.OnStop();
        }

        protected override void Show()
        {
            Scenes.BottomPanelScene.AddChild(BottomPanel);
            GameEnvironment.TickableObject.AddChild(BottomPanel);
        }

        protected override void Hide()
        {
            // Removes the panel in the reverse order of Show: first from the tickable object, then
            // from the scene.
            GameEnvironment.TickableObject.RemoveChild(BottomPanel);
            Scenes.BottomPanelScene.RemoveChild(BottomPanel);
        }

        protected override bool HandleEvent(IEvent e)
        {
            var bonusGameEndedEvent = e as BonusGameEndedEvent;
            if (bonusGameEndedEvent != null)
            {
                // Bonus wins are pushed into the total win display, and the event still goes on to
                // the base below.
                ShowRespinTotalWinInfoPresenter.SetTotalWin(bonusGameEndedEvent.WinAmount);
            }
            else if (e is LoadEvent)
            {
                BottomPanel.Initialize();
            }
            else if (e is UnloadEvent)
            {
                BottomPanel.Deinitialize();
                // Unloading deinitializes the panel before unloading its content hierarchy, the
                // reverse of the load path.
                BottomPanel.ContentManager.UnloadHierarchy();
            }

            // Every event, whether handled above or not, also reaches the base, and the base
            // result is returned.
            return base.HandleEvent(e);
        }

        protected virtual void InvokeSlotStopHandler()
        {
            // This relies on OnInitialize and RegisterBlocks having assigned all three presenter
            // fields before any spin state is entered.
            SpinSkipPresenter.SetResponse(GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse);
            SpinSkipPresenter.OnEndSpins();
            MaxBetSkipPresenter.OnEndSpins();

            UpdateTotalWin();
        }

        protected virtual void UpdateTotalWin()
        {
            ShowRespinTotalWinInfoPresenter.UpdateTotalWin(GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse);
        }

        private void SlotStateOnStopFreeSpins(SpinResponseEx spinResponseEx)
        {
            // The response passed with the event is not used; the handler reads
            // MakeRequest.CurrentResponse instead.
            InvokeSlotStopHandler();

        }

        private void GiftSpinOnEntered()
        {
            InvokeSlotStopHandler();
        }

        private void FreeSpinOnEntered()
        {
            InvokeSlotStopHandler();
        }

        private void RegularSpinOnEntered()
        {
            InvokeSlotStopHandler();
        }
    }
}
