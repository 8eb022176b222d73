/*
 * Applies a free-spin reward that arrives over the event bus to the current spin response, and
 * then lets the paused game state machine continue. Each reward replaces the free-spin data with
 * the given count and mode, optionally refreshes the art data, and may change the total bet. The
 * subscription lives from initialization to disposal.
 */
using Monosyne.Ext;
using EventBus.Serializable;
using BRITEVEX.Machines.Controllers;
using BRITEVEX.Machines.Networking.Model;
using EventBus;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.Contracts;

namespace BRITEVEX.Machines.Slots.Components
{
    public class FreeSpinsRewardComponent : SlotComponentBase
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly BetManager _betManager;
        /// <summary>
        /// Optional. When null, the art data refresh after a modify is skipped.
        /// </summary>
        private readonly DataBuilder _artEngineBuilder;
        private System.IDisposable _subscriptionToken;

        #region Constructors

        public FreeSpinsRewardComponent(
            IEventBusSubscriber eventBusSubscriber,
            BetManager betManager,
            DataBuilder artEngineBuilder = null)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _betManager = betManager;
            _artEngineBuilder = artEngineBuilder;
        }

        #endregion

        #region Initialize

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _subscriptionToken = _eventBusSubscriber.SubscribeDeserializableData<RewardFreeSpinsDto>(
                "BRITEVEX.Machines", "RewardFreeSpin",
               Handle);
        }

        #endregion

        #region Handling

        /// <summary>
        /// The order matters: the response is changed first and the art data rebuilt from it, then
        /// the bet is set, and only then does Resume let the state machine go on with the changed
        /// response.
        /// </summary>
        private void Handle(RewardFreeSpinsDto freeSpinsDto)
        {
            var modifyDto = new ModifyResponseDto();
            modifyDto.ModifyFreeSpinData = new ReplaceFreeSpins(freeSpinsDto.Count, freeSpinsDto.ModeId);
            ResponseModifier.Modify(CurrentResponse, modifyDto);
            _artEngineBuilder?.UpdatedCurrentAfterModify(CurrentResponse);
            SetTotalBet(freeSpinsDto.TotalBetValue);

            GameEnvironment.GameStateMachine.Resume();
        }
        #endregion

        #region TotalBet
        /// <summary>
        /// Totals whose absolute value is at most 0.00001 keep the current bet. For example, 0
        /// changes nothing, while 2.5 is set on both the bet manager and the current response.
        /// </summary>
        private void SetTotalBet(double totalBet)
        {
            if (System.Math.Abs(totalBet) > 0.00001f)
            {
                _betManager.SetTotalBet(totalBet);
                CurrentResponse.Bet.TotalBet = totalBet;
            }
        }
        #endregion

        #region Dispose
        protected override void OnDispose()
        {
            base.OnDispose();
            _subscriptionToken.DisposeIfNotNull();
        }
        #endregion
    }
}
