/*
 * Total-bet progressive locker that also shows the player's average bet on the game mania meter's
 * text node. The average bet comes from two sources. One is AverageBetDto messages pushed on two
 * chips collecting topics. The other is a chips service state request made at the end of free
 * spins and on the init-to-idle transition. Each source stores the value and rewrites the meter
 * text. On start, the meter switches to its active state only when the promotion is enabled and
 * the current response has no free spins.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Facebook.Common;
using Messaging;
using Monosyne;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Games.Game489.GameMania.AverageBet;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BetSelection;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Components.Promotions.SmokinRapidPromo;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Messaging;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components.Winboards.Bonus;
using Core.Utils;
using Monosyne.Events;
using BRITEVEX.Chips.Api.Service;
using EventBus;
using BetCalculator = BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator;
using static Messaging.MessengerExtensions;
using Event = Monosyne.Events.Event;
using BRITEVEX.Machines.Slots.Components.Chips;
using SF.Common.Utils;

namespace BRITEVEX.Machines.Games.Game489.GameMania.ProgressiveLockerComponent
{
    public class SmokinRapidTotalBetProgressiveLockerComponent : SegmentationTotalBetProgressiveLockerComponent
    {
        private ControlNode _gameManiaMeter;
        private ControlNode _gameManiaMeterActiveNode;
        private BitmapTextNode _gameManiaMeterBtnActiveTextNode;
        private BetManager _betManager;
        private readonly IPromotionEnabledProvider _promotionEnabledProvider;
        private readonly IRenvatraMessagingService _messagingService;
        /// <summary>
        /// Last average bet shown on the meter, written by both the message handler and the chips
        /// service call.
        /// </summary>
        private double _averageBet;
        private readonly IChipsService _chipsService;

        /// <summary>
        /// Messenger subscriptions, kept until OnDispose; OnStop only unhooks the state machine
        /// events.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public SmokinRapidTotalBetProgressiveLockerComponent(
            PromotionsRepositoryComponent promotionEnabledProvider,
            IBetRange betRange, BetCalculator betCalculator,
            ITotalBetSegmentation totalBetSegmentation,
            ICompositeTotalBet compositeTotalBet, IRenvatraMessagingService messagingService,
            IEventBusPublisher eventBusPublisher,
            IChipsService chipsService, BetManager betManager) : base(betRange, betCalculator,
            totalBetSegmentation, compositeTotalBet)
        {
            _promotionEnabledProvider = promotionEnabledProvider;
            _messagingService = messagingService;
            _chipsService = chipsService;
            _betManager = betManager;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _gameManiaMeter = GameEnvironment.RootScene.BfSearch<ControlNode>("GM");
            _gameManiaMeterActiveNode = _gameManiaMeter.BfSearch<ControlNode>("GM_active");
            _gameManiaMeterBtnActiveTextNode =
                _gameManiaMeterActiveNode.BfSearch<BitmapTextNode>("txt_gm_meter");
        }

        /// <summary>
        /// Being async void, this method runs the state machine hooks, the meter activation and
        /// UpdateLocker only after both subscriptions complete, and the caller cannot observe
        /// exceptions from the awaits.
        /// </summary>
        protected override async void OnStart()
        {
            base.OnStart();

            // Both topics feed the same handler, so whichever message arrives last sets the shown
            // value.
            _subscriptions.Add(await _messagingService.Messenger.Subscribe<AverageBetDto>("chips.collecting.update.SmokinRapidAverage",
                OnReceivedAvgBetUpdateData));

            _subscriptions.Add(await _messagingService.Messenger.Subscribe<AverageBetDto>(
                "chips.collecting.update.SmokinRapidSlotoQuestAverage",
                OnReceivedAvgBetUpdateData));

            GameEnvironment.GameStateMachine.EndOfFreeSpins.ParamedEntered += UpdateAverageBetBasedOnChipsCall;

            StateMachine.InitToIdle.Triggered += UpdateAvgBetRestore;

            EnableManiaMeterIfAvailable();
            UpdateLocker();
        }

        private void EnableManiaMeterIfAvailable()
        {
            var isPromotionEnabled = _promotionEnabledProvider.IsPromotionEnabled<SmokinRapidPromoRepository>();
            // Any remaining free spins leave the meter in its current state.
            var isFreeSpins = CurrentResponse.TotalFreeSpins > 0;

            if (isPromotionEnabled && !isFreeSpins)
            {
                _gameManiaMeter.ToState("active");
            }
        }

        protected override void OnStop()
        {
            GameEnvironment.GameStateMachine.EndOfFreeSpins.ParamedEntered -= UpdateAverageBetBasedOnChipsCall;

            StateMachine.InitToIdle.Triggered -= UpdateAvgBetRestore;

            base.OnStop();
        }

        private void UpdateAvgBetRestore(Event e)
        {
            // Adapts the init-to-idle event to the two-response signature; the handler never reads
            // the responses.
            UpdateAverageBetBasedOnChipsCall(CurrentResponse, PreviousResponse);
        }

        /// <summary>
        /// Being async void, this method updates the meter only when the chips state returns, and
        /// can overwrite a value that a message set in the meantime.
        /// </summary>
        private async void UpdateAverageBetBasedOnChipsCall(SpinResponseEx current, SpinResponseEx previous)
        {
            var ms = await _chipsService.GetState(GameId.ToString());

            _averageBet = ms.AverageBet;

            UpdateMeterAverageBetValue(_averageBet);
        }

        private void UpdateMeterAverageBetValue(double avgBet)
        {
            // Zero or a negative value clears the text; any positive value is formatted in
            // shorthand with arguments 3 and 1.
            var strAvgBet = avgBet > 0 ? avgBet.ToShorthandStringWithFractional(3, 1) : string.Empty;

            _gameManiaMeterBtnActiveTextNode.ChangeText(strAvgBet);
        }

        private Task OnReceivedAvgBetUpdateData(Message<AverageBetDto> response)
        {
            var averageBetDto = response.Payload;

            // A null payload is ignored; otherwise only the first entry of the averageBet list is
            // used.
            if (averageBetDto != null)
            {
                Dev.Log.Info("Received new message with updated prize pool values for average bet");
                _averageBet = averageBetDto.averageBet[0].averageBet;
                UpdateMeterAverageBetValue(_averageBet);
            }

            // All the work is synchronous, so a completed task is returned.
            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            _subscriptions.DisposeAll();
        }
    }
}
