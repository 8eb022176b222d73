/*
 * Listens on the messaging service for two message types, stamps granted and mini-game ready, and
 * turns each message into a stamp reward model that is added to the mini-game storage. Both
 * handlers share one list of handled message ids, so an id already processed by either handler is
 * ignored when it arrives again. The mini-game handler also fetches a game preview for the
 * payload's game id before building its model. Storage writes made from a background thread are
 * marshalled through the thread environment before AddGame runs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Messaging;
using Monosyne.Ext;
using Monosyne.Src.Utils;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using BRITEVEX.Messaging;
using BRITEVEX.Segmentation.API;
using BRITEVEX.StampCards.Api;
using BRITEVEX.StampCards.Dto;
using BRITEVEX.StampCards.Model;
using BRITEVEX.StampCards.Model.Builder;
using BRITEVEX.StampCards.Services;
using BRITEVEX.StampCards.Storage;
using XLog;

namespace BRITEVEX.StampCards.Controller
{
    public class StampCardsMiniGameMessagingController : ControllerBase
    { 
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StampCardsMiniGameMessagingController));
        /// <summary>
        /// Both message types deliver the same payload DTO; only the handler and the model built
        /// from it differ.
        /// </summary>
        private const string StampRewardMessageType = "stamps.granted";
        private const string StampMiniGameReadyMessageType = "stamps.minigame";
        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly IStampMiniGamesStorage _miniGamesStorage;
        private readonly IStampCardsMiniGameService _miniGameService;
        private readonly IThreadEnvironment _threadEnvironment;
        private readonly IStampMiniGameModelBuilder _builder;
        /// <summary>
        /// Shared by both handlers and cleared on stop, so duplicate detection covers only one run
        /// of the controller. An id is recorded before its model is built, so a message that yields
        /// the Empty model still counts as handled.
        /// </summary>
        private readonly List<string> _handledMessageIds = new List<string>();

        /// <summary>
        /// Stays null until both subscriptions finish, which is why OnStop disposes it through a
        /// null-conditional.
        /// </summary>
        private IDisposable[] _subscriptions;

        public StampCardsMiniGameMessagingController(
            ISlotomaniaMessagingService messagingService,
            IStampMiniGamesStorage miniGamesStorage,
            IStampCardsMiniGameService miniGameService,
            IThreadEnvironment threadEnvironment,
            IStampMiniGameModelBuilder builder)
        {
            _messagingService = messagingService;
            _miniGamesStorage = miniGamesStorage;
            _miniGameService = miniGameService;
            _threadEnvironment = threadEnvironment;
            _builder = builder;
        }
        
        protected override void OnInitialize(){}

        protected override void OnStart()
        {
            SubscribeMessaging();
        }
        
        /// <summary>
        /// async void lets OnStart return at once while the subscriptions complete later.
        /// </summary>
        private async void SubscribeMessaging()
        {
            Log.Info($"SubscribeMessaging");
            var stampGrandesSubscription = await _messagingService.Messenger.Subscribe<StampCardsRewardPayloadDto>(
                StampRewardMessageType,
                OnStampRewardMessage);
            
            var miniGameReadySubscription = await _messagingService.Messenger.Subscribe<StampCardsRewardPayloadDto>(
                StampMiniGameReadyMessageType,
                OnStampMiniGameMessage);

            // If the controller is no longer alive after the awaits, OnStop may already have run,
            // so the new subscriptions are disposed here instead of being stored.
            if (!IsControllerAlive)
            {
                stampGrandesSubscription?.Dispose();
                miniGameReadySubscription?.Dispose();
                return;
            }

            _subscriptions = new[] { stampGrandesSubscription, miniGameReadySubscription };
        }

        private Task OnStampRewardMessage(Message<StampCardsRewardPayloadDto> message)
        {
            if (_handledMessageIds.Contains(message.MessageId))
            {
                Log.Info($"Stamps rewarded via messaging was already received. MessageId = {message.MessageId}");
                return Task.CompletedTask;
            }
            
            _handledMessageIds.Add(message.MessageId);
            
            var gameModel = _builder.BuildRewardModelForStampReceive(message.Payload);

            // Compared by reference, so only the shared Empty instance counts as empty; such
            // messages are logged and not stored.
            if (ReferenceEquals(gameModel, StampRewardModel.Empty))
            {
                Log.Info($"OnStampRewardMessage message model == StampRewardModel.Empty. MessageId = {message.MessageId}");
                return Task.CompletedTask;
            }
            
            SaveToStorage(message.MessageId, gameModel);

            return Task.CompletedTask;
        }

        private async Task OnStampMiniGameMessage(Message<StampCardsRewardPayloadDto> message)
        {
            if (_handledMessageIds.Contains(message.MessageId))
            {
                Log.Info($"OnStampMiniGameMessage message was already received. MessageId = {message.MessageId}");
                return;
            }
            
            _handledMessageIds.Add(message.MessageId);
            
            // The null-conditional chain yields a null gameId when the payload or its preview is
            // missing, and that value is still passed to GetGamePreview.
            var gameId = message.Payload?.minigamePreview?.gameId;
            var miniGamePreview = await _miniGameService.GetGamePreview(gameId, StampMiniGameType.Regular);
            // The full model combines the message payload with the fetched preview.
            var gameModel = _builder.BuildMiniGameFull(message.Payload, miniGamePreview);
            
            if (ReferenceEquals(gameModel, StampRewardModel.Empty))
            {
                Log.Info($"OnStampMiniGameMessage message model == StampRewardModel.Empty. MessageId = {message.MessageId}");
                return;
            }
            
            SaveToStorage(message.MessageId, gameModel);
        }

        private void SaveToStorage(string messageId, StampRewardModel gameModel)
        {
            // Any thread type other than Background writes directly; only background callers are
            // marshalled.
            if (Guard.GetThreadType() != Guard.ThreadType.Background)
            {
                Log.Info($"_miniGamesStorage.AddGame, message id={messageId}. Already on Game thread, no need to MarshalAsync");
                _miniGamesStorage.AddGame(gameModel);
            }
            else
            {
                Log.Info($"_miniGamesStorage.AddGame, message id={messageId}. MarshalAsync to Game thread");
                // Queued asynchronously, so the game may be added after this method has returned.
                _threadEnvironment.MarshalAsync(() =>
                {
                    _miniGamesStorage.AddGame(gameModel);
                });
            }
        }
        
        protected override void OnStop()
        {
            _subscriptions?.DisposeAll();
            // Clearing the ids means that a message delivered again after a restart is processed
            // again.
            _handledMessageIds.Clear();
        }

        protected override void OnDispose(){}
    }
}
