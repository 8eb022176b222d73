/*
 * Extends the cash slot bottom panel so that a bonus game prize is added to the total win display
 * and bet features are switched back on when respins end. The event bus subscription is made in
 * OnInitialize and disposed in OnDispose. The state machine handler is attached in OnStart and
 * removed in OnStop, so OnStart must run before OnStop. The presenter factory replaces the welcome
 * text, free spins indicator, total bet info and max bet tooltip with versions aware of lines and
 * feature bets.
 */
using System;
using System.Collections.Generic;
using EventBus;
using Monosyne;
using Monosyne.Ext;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.View;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Games.Game493.GameStateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.FeatureBet;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using BRITEVEX.StaticAssetsLoadingSettings;


namespace BRITEVEX.Machines.Games.Game493.BottomPanel
{
    internal class GrizzlyKingBottomPanelComponent : CashSlotFaceliftBottomPanelComponent
    {
        /// <summary>
        /// Kept alongside the base for the bonus game subscription made in OnInitialize.
        /// </summary>
        private readonly IEventBusSubscriber _eventBusSubscriber;
        /// <summary>
        /// Holds every subscription made by this component so OnDispose can release them together.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;
        /// <summary>
        /// Cached in OnStart so OnStop detaches the handler from the same state machine instance it
        /// was attached to.
        /// </summary>
        private GrizzlyKingExtendedGameStateMachine<SpinResponseEx> _statemachine;

        public GrizzlyKingBottomPanelComponent(
            Game game,
            BetManager betManager,
            UIFactory uiFactory,
            IOverlayFactory loadingOverlayFactory,
            IPropertyProvider propertyProvider,
            MachinesEventAggregator machinesEventAggregator,
            IEventBusPublisher eventBusPublisher,
            AutospinFeature autospinFeature,
            ICompositeTotalBet compositeTotalBet,
            IInnerCircleAvailableSettings innerCircleAvailableSettings,
            IEventBusSubscriber eventBusSubscriber = null) : base(game,
            betManager,
            uiFactory,
            loadingOverlayFactory,
            propertyProvider,
            machinesEventAggregator,
            eventBusPublisher,
            autospinFeature,
            compositeTotalBet,
            innerCircleAvailableSettings,
            eventBusSubscriber)
        {
           _eventBusSubscriber = eventBusSubscriber;
           _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Listens for the bonus game's finished-with-prize event; the payload type is checked
            // in the handler.
            _subscriptions.Add(_eventBusSubscriber.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize", BonusGameFinishedWithPrize));
        }
        protected override void OnDispose()
        {
            // Disposing and then clearing means a second OnDispose finds an empty list and
            // disposes nothing twice.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }

        /// <summary>
        /// Payloads that are not BonusGameWinDataDto, including null, are ignored.
        /// </summary>
        private void BonusGameFinishedWithPrize(object data)
        {
            if (data is BonusGameWinDataDto winData)
            {
                // The total win display is updated first, then the bonus prize is added to the
                // shown total.
                BottomPanel.TotalWinValue();
                ShowTotalWinInfo.AddTotalWin(winData.WinAmount);
            }
        }

        protected override void OnStart()
        {
            // Direct cast: throws InvalidCastException if the environment's state machine is not
            // the Grizzly King extended one.
            _statemachine = (GrizzlyKingExtendedGameStateMachine<SpinResponseEx>)GameEnvironment.GameStateMachine;
            _statemachine.EndOfRespins.ParamedEntered += OnEndOfRespins;
            base.OnStart();
        }

        protected override void OnStop()
        {
            _statemachine.EndOfRespins.ParamedEntered -= OnEndOfRespins;
            base.OnStop();
        }

        /// <summary>
        /// Both responses are ignored; every entry into the end-of-respins state turns bet features
        /// on.
        /// </summary>
        private void OnEndOfRespins(SpinResponseEx current, SpinResponseEx previous)
        {
            BetManager.SetBetsFeaturesMode(BetsFeaturesMode.ToggleOn);
        }
    }

    /// <summary>
    /// Supplies presenters and tooltip blocks for the Grizzly King bottom panel; other presenters
    /// come from the facelift base factory.
    /// </summary>
    internal class GrizzlyKingBottomPanelPresenterFactory : CashSlotFaceliftBottomPanelPresenterFactory
    {
        public GrizzlyKingBottomPanelPresenterFactory(string[] featureIdsForMaxBetPresenter, string[] featureIdsForSpinStopPresenter) : base(featureIdsForMaxBetPresenter, featureIdsForSpinStopPresenter)
        {
        }

        public override IBottomPanelPresenter CreateWelcomeTextPresenter()
        {
            // Shows the welcome text in the total win area, using the maximum line count and the
            // "lines_feature" key.
            return new WelcomeTextInTotalWinPresenter(BottomPanel, BetManager.MaxLines, "lines_feature");
        }

        public override IBottomPanelPresenter CreateFreeSpinsIndicatorPresenter()
        {
            // Casts BottomPanel to IFreespinIndicator, so the panel must implement that interface
            // or this throws.
            return new FreespinIndicatorAtBottomPresenter(GameEnvironment, MachinesEventAggregator, (IFreespinIndicator)BottomPanel);
        }

        public override IBottomPanelInfoPresenter CreateShowTotalBetInfoPresenter()
        {
            // Total bet info includes the composite total bet, so feature bet amounts are shown
            // with the base bet.
            return new FeatureBetTotalBetInfoPresenter(
                (ITotalBetInfoBlock)BottomPanel,
                BetManager,
                BottomPanelComponent.CompositeTotalBet);
        }

        public override MaxBetTooltipBlock CreateMaxBetTooltipBlock()
        {
            // The max bet tooltip also uses the composite total bet, matching the total bet info
            // presenter.
            return new FeatureBetMaxBetTooltipBlock(
                Game,
                BottomPanelComponent.GetMaxBetTooltip(),
                BetManager,
                BottomPanelComponent.CompositeTotalBet);
        }
    }
}
