// using BRITEVEX.EventStreaming; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Interfaces;
using BRITEVEX.Machines.Slots.Components.Utils;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Game352.Slot.Events;
using BRITEVEX.Machines.Slots.Games.Game352.Slot.PayingPearls;
using BRITEVEX.Machines.Slots.Games.Game352.Slot.PayingPearls.Dto;
using BRITEVEX.Machines.Slots.Games.Game352.Slot.PayingPearls.States;
using Monosyne.Actions;
using Monosyne.Scene.V3;
using Core.Controllers.Infra.Events;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.View;
using BRITEVEX.Contracts.Property;
using StateEvent = BRITEVEX.Machines.Networking.State.StateEvent;
using BRITEVEX.StaticAssetsLoadingSettings;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot
{
    /// <summary>
    /// Adds a watch on the total bet to the facelift free-fall bottom panel. When the bet truly
    /// changes, fresh progressive data and a request to update the winning values are sent down the
    /// component tree.
    /// </summary>
    class PearlIslandFaceliftFixedLinesSkipBottomPanelComponent : FaceliftFreeFallSkipBottomPanelComponent, IBottomPanelTotalWinSettable
    {
        private readonly PearlIslandProgressiveStatesDataBuilderComponent _pearlIslandProgressiveStatesDataBuilderComponent;

        /// <summary>
        /// Last total bet seen; each change notice is compared with it, so only real changes
        /// trigger the progressive update.
        /// </summary>
        private double _prevTotalBet;

        public PearlIslandFaceliftFixedLinesSkipBottomPanelComponent(
            Monosyne.Game game,
            BetManager betManager,
            UIFactory uiFactory,
            IOverlayFactory loadingOverlayFactory,
            IPropertyProvider propertyProvider,
            MachinesEventAggregator machinesEventAggregator,
            global::EventBus.IEventBusPublisher eventBusPublisher,
            AutospinFeature autospinFeature,
            ICompositeTotalBet compositeTotalBet,
            PearlIslandProgressiveStatesDataBuilderComponent pearlIslandProgressiveStatesDataBuilderComponent,
            IInnerCircleAvailableSettings innerCircleAvailableSettings)
            : base(
                game, 
                betManager, 
                uiFactory, 
                loadingOverlayFactory, 
                propertyProvider, 
                machinesEventAggregator, 
                eventBusPublisher,
                autospinFeature,
                compositeTotalBet,
                innerCircleAvailableSettings)
        {
            _pearlIslandProgressiveStatesDataBuilderComponent = pearlIslandProgressiveStatesDataBuilderComponent;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            BetManager.TotalBetChanged += OnBetManagerTotalBetChanged;
            // Seeded after subscribing, so the first notice compares against the bet in force at
            // start rather than against zero.
            _prevTotalBet = BetManager.TotalBet;
        }

        protected override void OnDispose()
        {
            // Unsubscribed before base disposal, so the bet manager holds no handler on a disposed
            // panel.
            BetManager.TotalBetChanged -= OnBetManagerTotalBetChanged;
            base.OnDispose();
        }

        /// <summary>
        /// The shown total is taken from the current response of the MakeRequest state.
        /// </summary>
        public void SetTotalWin(double winAmount)
        {
            ShowRespinTotalWinInfoPresenter.UpdateTotalWin(GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse);
        }

        private void OnBetManagerTotalBetChanged()
        {
            // Compared through NumberHelpers.IsDoubleEqual rather than ==; a notice that leaves
            // the bet at 2.0 after 2.0 dispatches nothing and keeps _prevTotalBet as it was.
            if (!NumberHelpers.IsDoubleEqual(BetManager.TotalBet, _prevTotalBet))
            {
                MultiplierChanged();
                _prevTotalBet = BetManager.TotalBet;
            }
        }

        /// <summary>
        /// Sends the new progressive data down first as a Regular feature data transfer, then a
        /// ShowProgressiveAnimEvent with no payload asking for the winning values to be updated, so
        /// the data has already gone out when the update request is dispatched.
        /// </summary>
        private void MultiplierChanged()
        {
            PearlIslandProgressiveStateInfo dto = _pearlIslandProgressiveStatesDataBuilderComponent.GetUpdateBalanceDto();
            Parent.DispatchDivingEvent(new FeatureDataTransferEvent(dto, FeatureDataTransferState.Regular));
            Parent.DispatchDivingEvent(new ShowProgressiveAnimEvent(null, ShowProgressiveIntent.UpdateWinningValues));
        }
    }
}
