/*
 * Runs a shared social bonus round on a slot machine by trading event-bus messages with the
 * SocialLift and SocialBonus channels. A spin response decides through IsWonBonusFunc whether the
 * bonus was won, and a win locks the bottom panel and cheat area; Run then reports the user as
 * ready and starts a reply timer. Room-state messages keep a map of users by id, and a bonus-won
 * message takes the users in the slot from that map, starts a start timer and shows the trigger
 * popup under a locked view context. A start message, a timer expiry or a return to the lobby
 * cancels that popup. A finish message refreshes user bonuses, shows the win popup, collects the
 * reward and credits the balance, or shows the oops popup when something is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using Core.Utils;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Request.Publish;
using EventBus.Serializable;
using JsonParser.Implementation;
using Linq.Extras;
using Monosyne;
using Monosyne.Device;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.AutofacSupport;
using SF.Common.Logging;
using SF.Common.UI.Controllers;
using SF.Common.Utils;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.SocialBonus;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;
using BRITEVEX.Machines.UI;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Extension;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using XLog;

namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature.SocialLiftBonusFeature
{
    /// <summary>
    /// Works as an IFeature with a fixed identifier. Status.State is Ran while a won bonus is
    /// pending and goes back to Idle through UnLockBottomPanel or straight away in Run when nothing
    /// was won.
    /// </summary>
    public class SocialLiftBonusGameComponent : SlotComponentBase, IFeature
    {
        /// <summary>
        /// Passed to the trigger popup through WithVibrationType, and the popup vibrates with it in
        /// OnShow.
        /// </summary>
        public VibrateType OnTriggerVibrationType;
        
        private readonly SocialBonusConfigComponent _socialBonusConfig;
        private readonly IEventBusService _eventBusService;
        private readonly IUserBonusService _userBonusService;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IBalance _balance;
        private readonly IObservableViewContext _observableViewContext;
        private readonly Game _game;
        private readonly IGamerSettings _gamerSettings;

        /// <summary>
        /// One-shot timer started when SocialBonusWasWon arrives and stopped by SocialBonusStart.
        /// If it elapses first, OnBonusGameStartFailed cancels the trigger popup.
        /// </summary>
        private GameTimer _bonusStartTimer;
        /// <summary>
        /// One-shot timer started in Run after UserReadyForSocialBonus is sent. It is stopped by a
        /// won or can't-be-started message, and on expiry OnNoStartBonusResponse releases the
        /// locks.
        /// </summary>
        private GameTimer _userReadyToStartBonusTimer;
        /// <summary>
        /// Holds the won message from OnBonusGameTriggered until the trigger popup has been shown,
        /// and is set to null afterwards.
        /// </summary>
        private SocialBonusWonDto _socialBonusWonDto;
        /// <summary>
        /// A new source is created for each trigger popup. Cancelling it from the start,
        /// start-failure, back-to-lobby or dispose paths aborts creating or showing that popup.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Interval given to _bonusStartTimer.
        /// </summary>
        private const int TimeToFail = 15000;
        /// <summary>
        /// Interval given to _userReadyToStartBonusTimer.
        /// </summary>
        private const int TimeFromUserReadyToStartBonus = 10000;
        
        public FeatureIdentifier Identifier { get; }
        public FeatureStatus Status { get; }
        /// <summary>
        /// The default predicate returns false, so unless it is replaced, no spin counts as a win
        /// and Run goes straight back to Idle.
        /// </summary>
        public Func<SpinResponseEx, bool> IsWonBonusFunc = spinResponse => false;

        /// <summary>
        /// Set on each spin response. It also guards UnLockBottomPanel, so the unlock messages go
        /// out only once for each lock.
        /// </summary>
        private bool _isWonBonus;
        /// <summary>
        /// Set to true when a trigger popup is scheduled and to false by SocialBonusStart. It is
        /// read again after the view-context lock is taken, so a start that arrives while the popup
        /// waits for the lock skips the popup.
        /// </summary>
        private bool _isPopupCanBeShown;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Rebuilt from each room-state message and keyed by userId, so a later entry with the same
        /// id overwrites an earlier one.
        /// </summary>
        private readonly Dictionary<string, SocialLiftUserDto> _users = new Dictionary<string, SocialLiftUserDto>();
        /// <summary>
        /// Filled on a bonus win in the order of UserInSlotIds and emptied only when the bonus
        /// finishes.
        /// </summary>
        private readonly List<SocialLiftUserDto> _socialLifBonusUsers = new List<SocialLiftUserDto>();
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SocialLiftBonusGameComponent));

        public SocialLiftBonusGameComponent(SocialBonusConfigComponent socialBonusConfig, 
            IEventBusService eventBusService,
            IUserBonusService userBonusService,
            IExecutionStrategies executionStrategies,
            IBalance balance,
            IObservableViewContext observableViewContext,
            Game game,
            IGamerSettings gamerSettings)
        {
            _socialBonusConfig = socialBonusConfig;
            _eventBusService = eventBusService;
            _userBonusService = userBonusService;
            _executionStrategies = executionStrategies;
            _balance = balance;
            _observableViewContext = observableViewContext;
            _game = game;
            _gamerSettings = gamerSettings;
            Identifier = new FeatureIdentifier("SocialBonusGameFeature", 0);
            Status = new FeatureStatus();
        }

        /// <summary>
        /// Subscribes to room state, finish and can't-be-started at once, then asks for the current
        /// room state of this machine. The room-state handler is already attached when that reply
        /// comes, so _users is filled before any bonus message needs it. Both timers are built here
        /// and wired to their expiry handlers.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SocialLiftRoomStateDto>("BRITEVEX.SocialLift",
                "SocialLiftRoomState",
                UpdateUserPanelStateHandler));
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SocialBonusFinishData>("BRITEVEX.SocialBonus",
                "SocialBonusFinish",
                OnBonusGameFinished));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.SocialBonus",
                "SocialBonusGameCantBeStarted",
                OnSocialBonusGameCantBeStarted));
            
            _eventBusService.SerializeAndPublish("BRITEVEX.SocialLift", "GetRoomState", new GetRoomStateDto()
            {
                MachineId = GameId,
            });
            _bonusStartTimer = new GameTimer(TimeToFail, GameTimer.TimerMode.OneShot);
            // Stopping right after construction keeps the timer idle until Start is called,
            // whether or not the constructor starts it.
            _bonusStartTimer.Stop();
            _bonusStartTimer.Elapsed += OnBonusGameStartFailed;
            
            _userReadyToStartBonusTimer = new GameTimer(TimeFromUserReadyToStartBonus, GameTimer.TimerMode.OneShot);
            _userReadyToStartBonusTimer.Stop();
            _userReadyToStartBonusTimer.Elapsed += OnNoStartBonusResponse;
        }

        /// <summary>
        /// The won, start and BackToLobby subscriptions are added only when AddInitAnimationsEvent
        /// arrives, not in OnInitialize. The event is still passed on to the base class.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (SlotEventDispatcher.SimpleEventWithId.IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SocialBonusWonDto>("BRITEVEX.SocialBonus",
                    "SocialBonusWasWon",
                    OnBonusGameTriggered));
                _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SocialBonusStartGameData>("BRITEVEX.SocialBonus",
                    "SocialBonusStart",
                    OnBonusGameStart));
                _subscriptions.Add(_eventBusService.Subscribe<int>("General",
                    "BackToLobby",
                    OnBackToLobby));
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// Uses the same "SocialBonusGameFeature" owner name that UnLockBottomPanel later uses to
        /// unlock the panel and cheat area.
        /// </summary>
        public void OnSpinResponse(SpinResponseEx spinResponse)
        {
            _isWonBonus = IsWonBonusFunc.Invoke(spinResponse);

            if (_isWonBonus)
            {
                _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelLockByManager","SocialBonusGameFeature");
                _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaLockByManager","SocialBonusGameFeature");
            }
        }

        /// <summary>
        /// After a win, this tells SocialLift the user is ready, with the configured bonus type,
        /// and waits for a reply on the timer. Without a win the state goes back to Idle at once.
        /// </summary>
        public void Run(string actionName = null)
        {
            Status.State = FeatureState.Ran;
            
            if (_isWonBonus)
            {
                _eventBusService.SerializeAndPublish("BRITEVEX.SocialLift", "UserReadyForSocialBonus", new UserReadyForBonusDto()
                {
                    BonusType = _socialBonusConfig.Type,
                });
                _userReadyToStartBonusTimer.Start();
            }
            else
            {
                Status.State = FeatureState.Idle;
            }
        }
        
        /// <summary>
        /// The server refused the round, so the reply timeout is no longer needed and the panel
        /// locks are released.
        /// </summary>
        private void OnSocialBonusGameCantBeStarted()
        {
            _userReadyToStartBonusTimer.Stop();
            UnLockBottomPanel();
        }

        public void TrySkip()
        {
            //no implementation for this feature
        }

        /// <summary>
        /// An async void event handler, so IsControllerAlive is checked after each await because
        /// the component may be disposed meanwhile. Null data still releases the locks. Otherwise
        /// it sends the tracking event, empties the bonus user list, closes personal jackpot popups
        /// and refreshes bonuses, then looks up the reward for this round.
        /// </summary>
        private async void OnBonusGameFinished(SocialBonusFinishData data)
        {
            if (data == null)
            {
                Log.Error(LogCategory.Feature, "Finish data is null");
                UnLockBottomPanel();
                return;
            }
            if (!IsControllerAlive)
            {
                return;
            }

            EventStreamUpdate(data.SocialBonusId, SocialBonusAction.Finish);
            _socialLifBonusUsers.Clear();
            _eventBusService.PublishSimple("InternalSlot", "PersonalJackpots.CloseAllPopups");
            // Refreshing first means GetBonusesInfo below reads the bonus list as it stands after
            // the finish.
            await _userBonusService.Refresh();
            if (!IsControllerAlive)
            {
                return;
            }
            
            var rewardId = _socialBonusConfig.RewardId;
            var socialBonuses = _userBonusService.GetBonusesInfo(rewardId);
            if (socialBonuses.IsNullOrEmpty())
            {
                Log.Error(LogCategory.Feature, $"bonuses with bonusType:{rewardId} is null or empty");
                UnLockBottomPanel();
                return;
            }
            // Matches the finished round by comparing each bonus's RewardedSocialBonusInfo guid
            // with SocialBonusId. Null bonuses and bonuses without that info never match.
            var socialBonus = socialBonuses.FirstOrDefault(bonus => bonus?.GetBonusInfo<RewardedSocialBonusInfo>()?.socialBonusGuid == data.SocialBonusId);
            if (socialBonus == null)
            {
                Log.Error(LogCategory.Feature, "There are no actual RewardedSocialBonusInfo in userBonusService");
                // With no matching reward the user sees the oops popup, and the locks are still
                // released below.
                await ShowOopsPopup();
            }
            else
            {
                await ShowRewardAndCollect(socialBonus, rewardId);
            }
            
            if (!IsControllerAlive)
            {
                return;
            }
            UnLockBottomPanel();
        }
        
        /// <summary>
        /// Reads the coin amount and the bonus info, shows the win popup with them, and calls
        /// Collect only after the awaited ShowPopup returns. A missing bonus info shows the oops
        /// popup instead. If the popup can't be created, it returns without collecting, and the
        /// caller still unlocks.
        /// </summary>
        private async Task ShowRewardAndCollect(UserBonus socialBonus, BonusTypeId rewardId)
        {
            // метод количества монеток, которые будут посчитаны при получении бонуса (это количество мы будем в попапе анимировать)
            var coinsAmount = socialBonus.GetCoinRewardAmount();
            var bonusReward = socialBonus.GetBonusInfo<RewardedSocialBonusInfo>();
            if (bonusReward == null)
            {
                Log.Error(LogCategory.Feature, "bonusReward is null");
                await ShowOopsPopup();
                return;
            }
            
            var multiplier = bonusReward?.socialBonusMultiplier ?? 0f;
            var socialCoins = bonusReward?.socialCoinsAmount ?? 0f;
            
            var popup = await MachinesUIFactory.CreateAndInitializeAsync<SocialLiftBonusWinPopup>();

            if (!IsControllerAlive)
            {
                return;
            }

            if (popup == null)
            {
                Log.Error(LogCategory.Feature, "bonusWinPopup is null");
                return;
            }

            popup.WithData(coinsAmount, socialCoins, multiplier);
            
            // показываем попап
            await this.ShowPopup(popup, _observableViewContext.ViewContext);

            if (!IsControllerAlive)
            {
                return;
            }

            await Collect(socialBonus, coinsAmount, rewardId);
        }

        /// <summary>
        /// The collect call is wrapped so that a recoverable exception yields a null response,
        /// which leads to the oops popup. On success the real balance is raised silently and the
        /// delta is reduced by the same amount. For example, with a balance of 1000 and 250 coins,
        /// the balance becomes 1250 and DecreaseDelta gets 250.
        /// </summary>
        private async Task Collect(UserBonus socialBonus, double coinsAmount, BonusTypeId rewardId)
        {
            var collectResponse = await Exec.AsyncBlock(() => _userBonusService.Collect(socialBonus.BonusId, rewardId, true))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, default(CollectUserBonusResponse)))
                .Build();
            if (!IsControllerAlive)
            {
                return;
            }
            if (collectResponse != null)
            {
                _balance.SetRealBalanceSilent(_balance.RealBalance + coinsAmount, coinsAmount);
                _balance.DecreaseDelta(coinsAmount);
            }
            else
            {
                Log.Error(LogCategory.Feature, "collectResponse is null");
                await ShowOopsPopup();
            }
        }

        /// <summary>
        /// Builds a tracking event whose Data is a JSON string with the action name, bonus type,
        /// bonus guid and sound setting. It is sent as a request to SM.EventStreamBridge and the
        /// response is not awaited.
        /// </summary>
        private void EventStreamUpdate(string bonusGuid, SocialBonusAction socialBonusAction)
        {
            var eventStreamMachineTrackingEventDto = new EventStreamMachineTrackingEventDto
            {
                MachineFeatureName = "SocialBonus",
                MachineId = GameId,
                Data = JsonConvert.SerializeObject(new SocialBonusEventStreamData
                {
                    action = socialBonusAction.ToString(),
                    bonusType = _socialBonusConfig.Type,
                    bonusId = bonusGuid,
                    isSoundEnabled = _gamerSettings.SoundsEnabled.Value
                })
            };
            
            _eventBusService.PublishRequest<UnitSerializable>("SM.EventStreamBridge", 
                "MachineTrackingEventStreamEvent",
                eventStreamMachineTrackingEventDto);
        }

        private async Task ShowOopsPopup()
        {
            var popup = await MachinesUIFactory.CreateAndInitializeAsync<SocialLiftBonusOopsPopup>();
            if (!IsControllerAlive || popup == null)
            {
                return;
            }

            await this.ShowPopup(popup);
        }

        private void UnLockBottomPanel()
        {
            // Clearing the flag before publishing means a second call, such as a timer expiry
            // after the finish, publishes nothing more. The state is set to Idle in every case.
            if (_isWonBonus)
            {
                _isWonBonus = false;
                _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelUnlockByManager","SocialBonusGameFeature");
                _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaUnLockByManager","SocialBonusGameFeature");
            }
            Status.State = FeatureState.Idle;
        }

        /// <summary>
        /// Logs the start to the event stream, stops the start-failure timer, and cancels the
        /// trigger popup whether it is still waiting, being created or showing.
        /// </summary>
        private void OnBonusGameStart(SocialBonusStartGameData startData)
        {
            EventStreamUpdate(startData.SocialBonusId, SocialBonusAction.Start);
            _bonusStartTimer.Stop();
            _isPopupCanBeShown = false;
            _cancellationTokenSource?.Cancel();
        }

        /// <summary>
        /// Replaces the whole map with the latest room state instead of merging it.
        /// </summary>
        private void UpdateUserPanelStateHandler(SocialLiftRoomStateDto socialLiftUsers)
        {
            _users.Clear();
            
            foreach (var userDto in socialLiftUsers.users)
            {
                _users[userDto.userId] = userDto;
            }
        }

        /// <summary>
        /// A won message counts as the reply to UserReadyForSocialBonus, so the reply timer stops
        /// here. Slot users are taken from _users, and ids not present in the latest room state are
        /// skipped. The start-failure timer then runs while the popup is shown.
        /// </summary>
        private async void OnBonusGameTriggered(SocialBonusWonDto socialBonusWonDto)
        {
            if (!IsControllerAlive)
            {
                return;
            }
            _game.Platform.GameView.KeepScreenOn = true;
            _userReadyToStartBonusTimer.Stop();
            _socialBonusWonDto = socialBonusWonDto;
            
            foreach (var userId in _socialBonusWonDto.UserInSlotIds)
            {
                if (_users.ContainsKey(userId))
                {
                    _socialLifBonusUsers.Add(_users[userId]);
                }
            }
            
            _bonusStartTimer.Start();

            await OnShowPopup();
        }

        /// <summary>
        /// Only cancels the trigger popup. The panel locks stay until a finish, a can't-be-started
        /// message or a reply timeout releases them.
        /// </summary>
        private void OnBonusGameStartFailed()
        {
            _bonusStartTimer.Stop();
            _cancellationTokenSource?.Cancel();
        }

        /// <summary>
        /// No reply came after the ready message, so the locks taken in OnSpinResponse are
        /// released.
        /// </summary>
        private void OnNoStartBonusResponse()
        {
            _userReadyToStartBonusTimer.Stop();
            Log.Warn("There are no response after send USER_READY_FOR_SOCIAL_BONUS");
            UnLockBottomPanel();
        }

        /// <summary>
        /// Waits for exclusive use of the view context so the trigger popup is not shown over
        /// another popup that holds it. Aliveness and the can-be-shown flag are checked again after
        /// the wait. Both creating and showing the popup take the current token, so a cancel stops
        /// it at either stage.
        /// </summary>
        private async Task OnShowPopup()
        {
            _cancellationTokenSource = new CancellationTokenSource();
            _isPopupCanBeShown = true;
            
            using (var lockedViewContext = await _observableViewContext.ViewContext.Lock())
            {
                if (!IsControllerAlive)
                {
                    return;
                }
                if (_isPopupCanBeShown)
                {
                    var popup = await MachinesUIFactory.CreateAndInitializeAsync<SocialLiftTriggerBonusPopup>(_cancellationTokenSource.Token);
                    if (!IsControllerAlive || popup == null)
                    {
                        return;
                    }
                    popup.WithData(_socialBonusWonDto, _socialLifBonusUsers).WithVibrationType(OnTriggerVibrationType);
                    // показываем попап
                    await this.ShowPopup(popup, lockedViewContext, cancellationToken: _cancellationTokenSource.Token);
                }
            }

            if (!IsControllerAlive)
            {
                return;
            }

            _socialBonusWonDto = null;
        }

        /// <summary>
        /// Leaving for the lobby only cancels the trigger popup.
        /// </summary>
        private void OnBackToLobby(int destination)
        {
            _cancellationTokenSource?.Cancel();
        }

        /// <summary>
        /// Cancels any popup, disposes every event-bus subscription, and detaches and stops both
        /// timers before the base class disposes, so no handler runs on a disposed component.
        /// </summary>
        protected override void OnDispose()
        {
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = null;
            
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            
            _bonusStartTimer.Elapsed -= OnBonusGameStartFailed;
            _bonusStartTimer.Stop();
            
            _userReadyToStartBonusTimer.Elapsed -= OnNoStartBonusResponse;
            _userReadyToStartBonusTimer.Stop();
            base.OnDispose();
        }
    }
}
