/*
 * Listens for RuleEngine goal-progress messages and passes them to handlers registered per board
 * type. The constructor starts an async subscription that first replays the latest message.
 * OnProgressUpdated keeps only "gametokens" messages, builds a model, and calls every handler
 * whose BoardType matches. Subscribe returns a handler object whose disposal removes it from the
 * list through DisposeSubscription. A single lock guards both the handler list and the disposed
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Messaging;
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.BoardGame.API.Enum;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.Model.Builder;
using BRITEVEX.BoardGame.Model.Dto;
using BRITEVEX.Messaging;
using XLog;

namespace BRITEVEX.BoardGame.Service {
    public class BoardProgressNotifyService : IBoardProgressNotifyService, IDisposable {
        public const string GoalProgressMessage = "RuleEngine.GoalProgressed";
        public const string BoardPackageId = "gametokens";
        private readonly IRenvatraMessagingService _messagingService;
        private readonly BoardProgressMessageModelBuilder _builder;
        private IDisposable _progressSubscription;
        private readonly List<BoardMessageHandler<BoardProgressMessageModel>> _subscribers = new List<BoardMessageHandler<BoardProgressMessageModel>>();
        private readonly object _subscriptionLock = new object();
        private bool _disposed;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BoardProgressNotifyService));

        public BoardProgressNotifyService(IRenvatraMessagingService messagingService,
            BoardProgressMessageModelBuilder builder) {
            _messagingService = messagingService;
            _builder = builder;

            SubscribeForProgressMessages();
        }

        public IDisposable Subscribe(BoardType boardType, Action<BoardProgressMessageModel> handler) {
            var disposable = new BoardMessageHandler<BoardProgressMessageModel>(boardType, handler, DisposeSubscription);

            lock (_subscriptionLock) {
                _subscribers.Add(disposable);
            }

            return disposable;
        }

        private void DisposeSubscription(BoardMessageHandler<BoardProgressMessageModel> handler) {
            lock (_subscriptionLock) {
                _subscribers.Remove(handler);
            }
        }

        /// <summary>
        /// The constructor does not wait for this method. If Dispose runs while the subscription is
        /// still pending, the _disposed check under the lock makes the new subscription get
        /// disposed here instead of stored.
        /// </summary>
        private async void SubscribeForProgressMessages() {
            Log.Info("Subscribe on Board progress messages");
            var subscription = await _messagingService.Messenger.Subscribe<BoardProgressMessageDto>(GoalProgressMessage, OnProgressUpdated, replayMode: MessageReplayMode.InitialLatest);
            lock (_subscriptionLock) {
                if (!_disposed) {
                    _progressSubscription = subscription;
                    return;
                }
            }
            subscription.DisposeIfNotNull();
        }

        private Task OnProgressUpdated(global::Messaging.Message<BoardProgressMessageDto> progressMessage) {
            var dto = progressMessage.Payload;

            if (dto.packageId == BoardPackageId) {
                var progressModel = _builder.BuildModel(dto);
                Log.Info($"Board progress update received: {progressModel.CurrentAmount}/{progressModel.GoalAmount}, board type = {progressModel.BoardType}");

                // Models equal to Empty are never dispatched.
                if (progressModel != BoardProgressMessageModel.Empty) {
                    lock (_subscriptionLock) {
                        // ToList takes a copy, so a handler that disposes its own subscription on
                        // this thread does not disturb the loop. Monitor locks are reentrant, so
                        // that dispose call does not block here.
                        _subscribers.Where(s => s.BoardType == progressModel.BoardType).ToList().ForEach(s => s.Handle(progressModel));
                    }
                }
            }

            return Task.CompletedTask;
        }

        public void Dispose() {
            lock (_subscriptionLock) {
                _disposed = true;
            }
            // This runs outside the lock. If the subscription has not arrived yet, this does
            // nothing, and SubscribeForProgressMessages disposes the subscription once it arrives.
            _progressSubscription.DisposeIfNotNull();
        }
    }
}
