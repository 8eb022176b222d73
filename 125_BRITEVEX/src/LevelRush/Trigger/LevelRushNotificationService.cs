/*
 * Listens for Level Rush started, in-progress and success messages and holds the latest of each
 * until notifications are enabled. It then turns them into models and publishes them on the event
 * bus under LevelRushTopic. Starts build a model with the configured intro auto-close time, run a
 * one-second countdown and subscribe to indication clicks, which refetch the model. When the
 * countdown hits zero, the service is asked again and the challenge either restarts or ends. An
 * ended challenge saves an expired event for later. Dispose stops the timer, drops subscriptions
 * and cancels the token that pending async steps check.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using DynamicConfig;
using EventBus.Extensions;
using Messaging;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.LevelRush.API.Model;
using BRITEVEX.LevelRush.Service;
using BRITEVEX.LevelRush.Service.Dto;
using BRITEVEX.LevelRush.Service.Model;
using BRITEVEX.Messaging;
using XLog;

namespace BRITEVEX.LevelRush.Trigger
{
    public class LevelRushNotificationService : IDisposable
    {
        private const string LevelRushStartMessageType = "levelRush.started";
        private const string LevelRushSuccessMessageType = "levelRush.succeed";
        private const string LevelRushInProgressMessageType = "levelRush.inProgress";

        private static readonly Logger Log = LogManager.Default.GetLogger("LevelRushNotificationService");

        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly EventBus.IEventBusService _eventBusService;
        private readonly LevelRushModelBuilder _modelBuilder;
        private readonly LevelRushService _levelRushService;
        private readonly IDynamicConfig _dynamicConfig;
        private readonly GameTimer _gameTimer;
        /// <summary>
        /// Cancelled in Dispose. SubscribeMessaging and UpdateTimeLeft test it after their awaits
        /// so they stop once the service is disposed.
        /// </summary>
        private readonly CancellationTokenSource _disposeToken = new CancellationTokenSource();

        private IDisposable _levelRushIndicationClickedSubscription;
        private List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>
        /// Remaining seconds, lowered by one on each timer tick.
        /// </summary>
        private double _secondsToExpiration;
        /// <summary>
        /// A pending expired publication kept until notifications are enabled; it is set to null
        /// after running, so it fires once.
        /// </summary>
        private Action _challengeExpiredEventAction;
        /// <summary>
        /// Only the newest unhandled payload of each kind is kept, and a new message overwrites an
        /// older one.
        /// </summary>
        private LevelRushDto _lastUnhandledStartDto;
        private LevelRushSuccessDto _lastUnhandledSuccessDto;
        /// <summary>
        /// While false, the handlers only store payloads, and EnableNotifications replays them
        /// later.
        /// </summary>
        private bool _isEnabled;

        public LevelRushNotificationService(ISlotomaniaMessagingService messagingService,
            EventBus.IEventBusService eventBusService, LevelRushModelBuilder modelBuilder,
            LevelRushService levelRushService, IDynamicConfig dynamicConfig)
        {
            _messagingService = messagingService;
            _eventBusService = eventBusService;
            _modelBuilder = modelBuilder;
            _levelRushService = levelRushService;
            _dynamicConfig = dynamicConfig;

            // A period of 1000, on the same scale as the presenter's seconds times 1000, so each
            // tick takes one second off _secondsToExpiration.
            _gameTimer = new GameTimer(1000, GameTimer.TimerMode.Repeating);

            // Not awaited: the constructor returns while subscribing is still under way, and
            // _subscriptions stays an empty list until all three subscriptions finish.
            SubscribeMessaging();
        }

        private async Task SubscribeMessaging()
        {
            var subscriptions = new List<IDisposable>();
            // Collected locally and assigned only at the end, so a Dispose during setup releases
            // nothing twice, and each cancellation check disposes what was made so far.
            subscriptions.Add(await  _messagingService.Messenger.Subscribe<LevelRushDto>(HandleStartLevelRushMessage, LevelRushStartMessageType, MessageReplayMode.AwaitReplayed));
            if (_disposeToken.IsCancellationRequested)
            {
                subscriptions.DisposeAll();
                return;
            }
            subscriptions.Add(await  _messagingService.Messenger.Subscribe<LevelRushSuccessDto>(HandleSuccessLevelRushMessage, LevelRushSuccessMessageType, MessageReplayMode.AwaitReplayed));
            if (_disposeToken.IsCancellationRequested)
            {
                subscriptions.DisposeAll();
                return;
            }
            subscriptions.Add(await  _messagingService.Messenger.Subscribe<LevelRushDto>(HandleInProgressLevelRushMessage, LevelRushInProgressMessageType, MessageReplayMode.AwaitReplayed));
            if (_disposeToken.IsCancellationRequested)
            {
                subscriptions.DisposeAll();
                return;
            }

            _subscriptions = subscriptions;
        }

        public void EnableNotifications()
        {
            // Replays in this order: a saved expiry first, then a saved start, then a saved
            // success. A stored success therefore ends a challenge that a stored start has just
            // begun.
            _isEnabled = true;

            PublishSavedChallengeExpired();
            PublishSavedStartedChallenge();
            PublicSavedSuccessChallenge();
        }

        public void DisableNotifications()
        {
            _isEnabled = false;
        }

        private Task<bool> HandleStartLevelRushMessage(Message<LevelRushDto> message)
        {
            Log.Info("Start Level Rush message received.");
            
            // Overwrites any start that is not yet handled; it is published now only if
            // notifications are enabled.
            _lastUnhandledStartDto = message.Payload;
            PublishSavedStartedChallenge();

            return Task.FromResult(true);
        }
        
        private Task<bool> HandleInProgressLevelRushMessage(Message<LevelRushDto> message)
        {
            Log.Info("Ongoing Level Rush message received.");
            
            // We handle ongoing challenges the same way as new starts.
            _lastUnhandledStartDto = message.Payload;
            PublishSavedStartedChallenge();

            return Task.FromResult(true);
        }
        
        private void HandleLevelRushTriggerMessages(LevelRushDto dto)
        {
            // A missing config value falls back to -1, the builder's default.
            if (!_dynamicConfig.TryGet<int>("level_rush:intro_auto_close_time_s", out var autoCloseTimeoutSeconds))
            {
                autoCloseTimeoutSeconds = -1;
            }
            var model = _modelBuilder.BuildLevelRushModel(dto, autoCloseTimeoutSeconds);
            HandleUpdatedLevelRushModel(model);
        }

        private Task<bool> HandleSuccessLevelRushMessage(Message<LevelRushSuccessDto> message)
        {
            Log.Info("Success Level Rush message received.");
            
            _lastUnhandledSuccessDto = message.Payload;
            PublicSavedSuccessChallenge();

            return Task.FromResult(true);
        }

        /// <summary>
        /// Runs on an indication click. It fetches a fresh model from the server and reruns the
        /// started path, which restarts the countdown and shows the popup again unless the result
        /// is Empty.
        /// </summary>
        private async void HandleLevelRushIndicationClicked()
        {
            var model = await _levelRushService.RequestLevelRushModel();
            HandleUpdatedLevelRushModel(model);
        }

        private void HandleUpdatedLevelRushModel(LevelRushModel model)
        {
            // Empty means there is no valid challenge, so nothing is timed or shown and any
            // running countdown keeps going.
            if (model == LevelRushModel.Empty) return;

            SetLevelRushExpirationTimer(model.ExpirationSec);
            HandleChallengeStarted();

            _eventBusService.Publish("LevelRushTopic", "LevelRushShowPopupEvent", model);
        }
        
        private void SetLevelRushExpirationTimer(double expirationSec)
        {
            // The reset first detaches UpdateTimeLeft, so the handler is never attached twice.
            // Without it, each restart would add another handler, and with two attached, each tick
            // would take off two seconds.
            ResetLevelRushExpirationTimer();

            _secondsToExpiration = expirationSec;

            // Zero or a negative value leaves the timer stopped and unsubscribed.
            if (_secondsToExpiration > 0)
            {
                Log.Info("Start Level Rush timer.");
                _gameTimer.Elapsed += UpdateTimeLeft;
                _gameTimer.Start();
            }
        }
        
        private void ResetLevelRushExpirationTimer()
        {
            _secondsToExpiration = 0;

            _gameTimer.Elapsed -= UpdateTimeLeft;
            _gameTimer.Stop();
        }
        
        private async void UpdateTimeLeft()
        {
            // For example, starting at 3.5, the ticks leave 2.5, 1.5, 0.5 and then -0.5, so the
            // check below fires on the fourth tick.
            _secondsToExpiration--;

            if (_secondsToExpiration <= 0)
            {
                Log.Info("Client Level Rush timer elapsed. Let's sync with service next.");
                // Stopped before awaiting the server, so no further ticks run during the request.
                ResetLevelRushExpirationTimer();
                var model = await  _levelRushService.RequestLevelRushModel();
                // If the service was disposed while waiting, it returns without touching the timer
                // or the event bus.
                if (_disposeToken.IsCancellationRequested) return;
                // The server's remaining time decides whether the client countdown ran out early.
                var timeLeft = model.ExpirationSec;
                if (timeLeft > 0)
                {
                    Log.Info("Timer desync after server check. Restart client timer with time left.");
                    SetLevelRushExpirationTimer(timeLeft);
                }
                else
                {
                    Log.Info("Both client and service timers expired. Level Rush expired.");
                    ResetLevelRushExpirationTimer();
                    HandleChallengeEnded();
                    // Stored instead of published directly so it waits while notifications are
                    // disabled; the next line runs it at once if they are enabled.
                    _challengeExpiredEventAction = () =>
                    {
                        _eventBusService.PublishSimple("LevelRushTopic", "LevelRushExpiredEvent");
                    };
                    PublishSavedChallengeExpired();
                }
            }
        }
        
        private void HandleChallengeStarted()
        {
            // Subscribed once per challenge; the null check keeps repeated starts from adding
            // duplicate click handlers.
            if (_levelRushIndicationClickedSubscription == null)
            {
                _levelRushIndicationClickedSubscription = _eventBusService.SubscribeSimple("LevelRushTopic", "LevelRushIndicationClicked", HandleLevelRushIndicationClicked);
            }
        }
        
        private void HandleChallengeEnded()
        {
            // Set to null so that the next start subscribes again.
            _levelRushIndicationClickedSubscription.DisposeIfNotNull();
            _levelRushIndicationClickedSubscription = null;
        }

        private void PublishSavedChallengeExpired()
        {
            if (_isEnabled && _challengeExpiredEventAction != null)
            {
                Log.Info("Handling saved expired event.");
                _challengeExpiredEventAction();
                _challengeExpiredEventAction = null;
            }
        }

        private void PublishSavedStartedChallenge()
        {
            if (_isEnabled && _lastUnhandledStartDto != null)
            {
                Log.Info("Handling saved start model.");
                HandleLevelRushTriggerMessages(_lastUnhandledStartDto);
                _lastUnhandledStartDto = null;
            }
        }

        /// <summary>
        /// Ends the challenge before publishing. The countdown and the click subscription are torn
        /// down, then the success model is published, and that model is Empty if the DTO fails
        /// validation.
        /// </summary>
        private void PublicSavedSuccessChallenge()
        {
            if (_isEnabled && _lastUnhandledSuccessDto != null)
            {
                Log.Info("Handling saved success model.");

                ResetLevelRushExpirationTimer();
                HandleChallengeEnded();

                var successModel = _modelBuilder.BuildLevelRushSuccessModel(_lastUnhandledSuccessDto);
                
                _eventBusService.Publish("LevelRushTopic", "LevelRushSuccessEvent", successModel);

                _lastUnhandledSuccessDto = null;
            }
        }

        /// <summary>
        /// Cancellation comes after the subscriptions are disposed; pending SubscribeMessaging and
        /// UpdateTimeLeft continuations see it and stop. Disabling last keeps any late stored
        /// payload from being published.
        /// </summary>
        public void Dispose()
        {
            ResetLevelRushExpirationTimer();
            _levelRushIndicationClickedSubscription.DisposeIfNotNull();
            _subscriptions.DisposeAll();
            _disposeToken.Cancel();
            _disposeToken.Dispose();
            DisableNotifications();
        }
    }
}
