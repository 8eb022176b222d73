/*
 * Keeps an on-screen mission panel in step with mission data held by a chips service and pushed
 * through messaging. AddConfiguration must be called before initialization, because OnInitialize
 * reads node, state and channel ids from the configuration, finds the panel nodes, caches singular
 * and plural text nodes per mission, and hooks state-machine transitions, respin start and
 * power-up events. Each init path fetches the mission id, the goal and spin limits and the current
 * counts, redraws the panel, and subscribes once to mission and progress messages that later
 * update the same fields. UpdateMissionsPanel turns these into remaining numbers and text states,
 * and running out of spins on the two-value mission starts a bonus game.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using Messaging;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.Machines.Games.Game502.Slot.Dto;
using BRITEVEX.Machines.Games.Game502.Slot.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Messaging;
using XLog;

namespace BRITEVEX.Machines.Games.Game502.Slot.Components
{
    public class SweetToothMissionProgressComponent : SlotComponentBase
    {
        /// <summary>
        /// Visual changes are queued with AddInChannel on the configured mission channel and then
        /// started with PlayChannel.
        /// </summary>
        private readonly IChannelControllable _animationPlayer;
        private readonly IRenvatraMessagingService _messagingService;
        private readonly IChipsService _chipsService;
        private ISlotComponents502Configuration _configuration;
        private IEventBusService _eventBusService;
        private ControlNode _missionPanelNode;
        private ControlNode _missionTxtNode;
        private ControlNode _missionPanelBackgroundNode;
        /// <summary>
        /// Current mission state. The id picks which cached text nodes are used, the limits come
        /// from mission data, and the two counts come from progress data; all of them start at 0.
        /// </summary>
        private int _missionId;
        private int _goalLimit;
        private int _spinLimit;
        private int _missionSpinsCount;
        private int _missionProgressCount;
        /// <summary>
        /// Keys are "1" to "6" for the single-number missions and "71" and "72" for the two rows of
        /// mission 7. Each key maps to the text node that shows that number.
        /// </summary>
        private Dictionary<string, MultilineBitmapTextNode> _missionPluralTexts = new Dictionary<string, MultilineBitmapTextNode>();
        private Dictionary<string, MultilineBitmapTextNode> _missionSingularTexts = new Dictionary<string, MultilineBitmapTextNode>();
        /// <summary>
        /// Set from outside before use. The message ids name the messaging channels to subscribe
        /// to, the Key fields name entries in the chips data and in progress messages, and
        /// MissionServiceKeys is passed to every chips fetch.
        /// </summary>
        public string MissionMessageId;
        public string MissionProgressMessageId;
        public string MissionKey;
        public string MissionSpinsCountKey;
        public string MissionProgressKey;
        public string[] MissionServiceKeys;
        /// <summary>
        /// Holds both the event-bus and the messaging subscriptions so that OnDispose can dispose
        /// them together.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Set before the first await in AddSubscriberForChipsMessages, so the several init paths
        /// subscribe to messages only once.
        /// </summary>
        private bool _chipsMessagesSubscribed;

        /// <summary>
        /// Missions 1 through 6 show a single remaining number, while mission 7 shows two numbers,
        /// goal and spins, on two rows.
        /// </summary>
        private const int OneValueMissionCount = 6;
        private const int TwoValuesMissionId = 7;
        private const int TwoValuesMissionRowsCount = 2;
        private const string OutOfSpinsStateId = "out";
        private const string MissionTxtId = "missionTXT";
        private const string MissionBackgroundId = "missionBG2";
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(SweetToothMissionProgressComponent));

        public SweetToothMissionProgressComponent(AnimationPlayerComponent animationPlayer, IRenvatraMessagingService service,
            IChipsService chipsService,IEventBusService eventBusService)
        {
            _animationPlayer = animationPlayer.AnimationPlayer;
            _messagingService = service;
            _chipsService = chipsService;
            _eventBusService = eventBusService;
        }

        public void AddConfiguration(ISlotComponents502Configuration configuration)
        {
            _configuration = configuration;
        }


        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The text and background nodes are children of the panel. The text node must be found
            // before CacheMissionTexts looks up its children.
            _missionPanelNode = GameEnvironment.RootScene.FindById<ControlNode>(_configuration.MissionPanelNodeId);
            _missionTxtNode = _missionPanelNode.FindById<ControlNode>(MissionTxtId);
            _missionPanelBackgroundNode = _missionPanelNode.FindById<ControlNode>(MissionBackgroundId);
            _animationPlayer.AddInChannel(_configuration.MissionChannelId, new ChangeStateAction(_configuration.MissionPanelShowStateId,
                () => _missionPanelNode.StateMachine));
            _animationPlayer.PlayChannel(_configuration.MissionChannelId);

            CacheMissionTexts();

            // Returning to idle, recovering free or gift spins, leaving a bonus and starting a
            // respin all refetch mission info. Leaving a bonus also plays the mission sound.
            StateMachine.InitToIdle.Triggered += OnInitTriggered;
            StateMachine.InitToFreeSpinRecovery.Triggered += OnInitTriggered;
            StateMachine.InitToGiftSpinRecovery.Triggered += OnInitTriggered;
            StateMachine.Bonus.Exited += OnInitFromBonus;
            GameEnvironment.SlotState.StartGeneralRespin += OnInitTriggeredFromRespin;
            AddEventBusSubScribers();

        }

        private void AddEventBusSubScribers()
        {
            _subscriptions.Add(_eventBusService.SubscribeSimple("PowerUpTopic", _configuration.SweetToothEndPowerUpEvent, OnPowerUpFinished));
            _subscriptions.Add(_eventBusService.SubscribeSimple("PowerUpTopic", _configuration.SweetToothStartPowerUpEvent, OnPowerUpStarted));
        }
        
        /// <summary>
        /// Because this is async void, the event does not wait for it. Subscribing happens only
        /// after the fetch completes or returns early with no data.
        /// </summary>
        private async void OnInitTriggeredFromRespin(SpinResponseEx obj)
        {
            await GetMissionInfo();
            AddSubscriberForChipsMessages();
        }

        /// <summary>
        /// Power-up start switches the panel background to its animated state, and
        /// OnPowerUpFinished returns it to the static state.
        /// </summary>
        private void OnPowerUpStarted()
        {
            _animationPlayer.AddInChannel(_configuration.MissionChannelId,
                    new ChangeStateAction(_configuration.MissionPanelAnimStateId,
                    () => _missionPanelBackgroundNode.StateMachine));
            _animationPlayer.PlayChannel(_configuration.MissionChannelId);

        }

        private void OnPowerUpFinished()
        {
             _animationPlayer.AddInChannel(_configuration.MissionChannelId,
                    new ChangeStateAction(_configuration.MissionPanelStaticStateId,
                    () => _missionPanelBackgroundNode.StateMachine));
             _animationPlayer.PlayChannel(_configuration.MissionChannelId);
        }

        /// <summary>
        /// For example, mission 3 is cached under key "3" from the nodes "mission3" (singular) and
        /// "mission3s" (plural). Row 2 of mission 7 is cached under key "72" from "mission72" and
        /// "mission72s".
        /// </summary>
        private void CacheMissionTexts()
        {
            for (var missionId = 1; missionId <= OneValueMissionCount; missionId++)
            {
                _missionPluralTexts.Add(missionId.ToString(), GetMissionFormat(missionId, false));
                _missionSingularTexts.Add(missionId.ToString(), GetMissionFormat(missionId, true));
            }

            for (var rowIdx = 1; rowIdx <= TwoValuesMissionRowsCount; rowIdx++)
            {
                _missionPluralTexts.Add($"{TwoValuesMissionId}{rowIdx}", GetMissionFormat(TwoValuesMissionId, false, rowIdx));
                _missionSingularTexts.Add($"{TwoValuesMissionId}{rowIdx}", GetMissionFormat(TwoValuesMissionId, true, rowIdx));
            }
        }

        /// <summary>
        /// Builds "mission" plus the number plus an optional row, and adds "s" for the plural form:
        /// (4, false) gives "mission4s" and (7, true, 1) gives "mission71". These ids name both the
        /// text nodes and the states set on the text node.
        /// </summary>
        private string GetMissionTextId(int idx, bool isSingularFormat, int? rowIdx = null)
        {
            var rowIdxMask = rowIdx.HasValue ? rowIdx.Value.ToString() : string.Empty;
            var textId = "mission" + idx + rowIdxMask;

            return isSingularFormat ? textId : textId + "s";
        }

        private MultilineBitmapTextNode GetMissionFormat(int idx, bool isSingularFormat, int? rowIdx = null)
        {
            return _missionTxtNode.FindById<MultilineBitmapTextNode>(GetMissionTextId(idx, isSingularFormat, rowIdx));
        }

        /// <summary>
        /// Reuses the init handler with an empty event. Because that handler is async void, the
        /// sound is queued without waiting for the mission fetch.
        /// </summary>
        private void OnInitFromBonus()
        {
            OnInitTriggered(new EmptyEvent());
            AddSoundToMission();
        }

        /// <summary>
        /// When the chips data is missing, this returns and leaves the current state unchanged.
        /// GetMissionProgressDetails fetches the same data again for each count key. The panel is
        /// redrawn only when the mission entry is a string-keyed dictionary.
        /// </summary>
        private async Task GetMissionInfo()
        {
            var data = (await _chipsService.GetRawDataByNativeName(MissionServiceKeys, GameId, false))?.Data;
            if (data == null)
            {
                return;
            }

            var missionData = data.ContainsKey(MissionKey) ? data[MissionKey] : null;
            _missionProgressCount = await GetMissionProgressDetails(MissionProgressKey);
            _missionSpinsCount = await GetMissionProgressDetails(MissionSpinsCountKey);
            if (missionData is Dictionary<string, object> dataDict)
            {
                FillMissionData(dataDict);
                UpdateMissionsPanel();
            }
        }

        /// <summary>
        /// Returns the integer stored under the given key, or 0 when either the data or the key is
        /// absent.
        /// </summary>
        private async Task<int> GetMissionProgressDetails(string missionDetailKey)
        {
            var data = (await _chipsService.GetRawDataByNativeName(MissionServiceKeys, GameId, false))?.Data;
            var missionData = 0;
            if (data != null)
            {
                missionData = data.ContainsKey(missionDetailKey) ? Convert.ToInt32(data[missionDetailKey]) : 0;
            }

            return missionData;
        }

        private async void OnInitTriggered(Monosyne.Events.Event e)
        {
            await GetMissionInfo();
            AddSubscriberForChipsMessages();
        }

        /// <summary>
        /// A missing key sets its field to 0 instead of keeping the previous value.
        /// </summary>
        private void FillMissionData(Dictionary<string, object> data)
        {
            _missionId = data.ContainsKey(_configuration.MissionIdKey) ? Convert.ToInt32(data[_configuration.MissionIdKey]) : 0;
            _spinLimit = data.ContainsKey(_configuration.SpinLimitKey) ? Convert.ToInt32(data[_configuration.SpinLimitKey]) : 0;
            _goalLimit = data.ContainsKey(_configuration.GoalLimitKey) ? Convert.ToInt32(data[_configuration.GoalLimitKey]) : 0;
        }

        /// <summary>
        /// Returns early when the controller is gone or the subscriptions already exist. The flag
        /// is set before awaiting, so a second caller that arrives during the await also returns
        /// early.
        /// </summary>
        private async void AddSubscriberForChipsMessages()
        {
            if (!IsControllerAlive || _chipsMessagesSubscribed)
            {
                return;
            }

            _chipsMessagesSubscribed = true;
            AddChipsSubscription(await _messagingService.Messenger.Subscribe<SweetToothMissionDto>(MissionMessageId,
                OnReceivedMissionData));

            AddChipsSubscription(await _messagingService.Messenger.Subscribe<SweetToothMissionProgressDto>(MissionProgressMessageId,
                OnReceivedMissionProgressData));
        }

        /// <summary>
        /// A subscription that completes after the controller is no longer alive is disposed at
        /// once instead of being kept in the list.
        /// </summary>
        private void AddChipsSubscription(IDisposable subscription)
        {
            if (!IsControllerAlive)
            {
                subscription.Dispose();
                return;
            }

            _subscriptions.Add(subscription);
        }

        /// <summary>
        /// Only entries whose id matches the spins-count or progress key change a count, and their
        /// amounts are cast to int. Without a progress list, nothing is redrawn.
        /// </summary>
        private Task OnReceivedMissionProgressData(global::Messaging.Message<SweetToothMissionProgressDto> response)
        {
            Logger.Log(message: $"SweetTooth Mission Progress read {response}");
            var payload = response.Payload;
            if (payload?.sweetToothMissionProgress != null)
            {
                foreach (var progress in response.Payload.sweetToothMissionProgress)
                {
                    if (progress.id == MissionSpinsCountKey)
                    {
                        _missionSpinsCount = (int)progress.amount;
                    }

                    if (progress.id == MissionProgressKey)
                    {
                        _missionProgressCount = (int)progress.amount;
                    }
                }

                UpdateMissionsPanel();
            }

            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Nothing is drawn until OnInitialize has found the text node.
        /// </summary>
        private void UpdateMissionsPanel()
        {
            if (_missionTxtNode == null)
            {
                return;
            }

            if (_missionId == TwoValuesMissionId)
            {
                // Both remaining numbers are clamped at 0. For example, a spin limit of 10 with 12
                // spins counted shows 0.
                var spinsDiff = _spinLimit - _missionSpinsCount;
                var goalDiff = _goalLimit - _missionProgressCount;
                goalDiff = goalDiff >= 0 ? goalDiff : 0;
                spinsDiff = spinsDiff >= 0 ? spinsDiff : 0;
                MultilineBitmapTextNode firstMissionTextNode = null;
                MultilineBitmapTextNode secondMissionTextNode = null;
                // With no spins left, the text node switches to the out-of-spins state and the
                // configured wheel bonus game is started. Neither text is written in this case
                // because both nodes stay null.
                if (spinsDiff <= 0)
                {
                    _animationPlayer.AddInChannel(_configuration.MissionChannelId, new ChangeStateAction(OutOfSpinsStateId,
                        () => _missionTxtNode.StateMachine));
                    BuildBonusGame(_configuration.MissionWheelGameId);
                }
                else if (spinsDiff == 1 && goalDiff > 1 || spinsDiff > 1 && goalDiff > 1)
                {
                    firstMissionTextNode = _missionPluralTexts[_missionId + 1.ToString()];
                    secondMissionTextNode = _missionPluralTexts[_missionId + 2.ToString()];
                    _animationPlayer.AddInChannel(_configuration.MissionChannelId, new ChangeStateAction(GetMissionTextId(_missionId, false),
                        () => _missionTxtNode.StateMachine));
                }
                else
                {
                    firstMissionTextNode = _missionSingularTexts[_missionId + 1.ToString()];
                    secondMissionTextNode = _missionSingularTexts[_missionId + 2.ToString()];
                    _animationPlayer.AddInChannel(_configuration.MissionChannelId, new ChangeStateAction(GetMissionTextId(_missionId, true),
                        () => _missionTxtNode.StateMachine));
                }

                if (firstMissionTextNode != null && secondMissionTextNode != null)
                {
                    firstMissionTextNode.TextRenderer.Text = goalDiff.ToString();
                    secondMissionTextNode.TextRenderer.Text = spinsDiff.ToString();
                }

                _animationPlayer.PlayChannel(_configuration.MissionChannelId);

                return;
            }

            // For single-number missions, exactly one left selects the singular text. Any other
            // amount, clamped at 0, selects the plural text; for example, a goal of 5 with
            // progress 7 shows 0 in the plural form.
            var missionDiff = _goalLimit - _missionProgressCount;
            MultilineBitmapTextNode missionTextNode;
            if (missionDiff == 1)
            {
                missionTextNode = _missionSingularTexts[_missionId.ToString()];
                _animationPlayer.AddInChannel(_configuration.MissionChannelId, new ChangeStateAction(GetMissionTextId(_missionId, true),
                    () => _missionTxtNode.StateMachine));
            }
            else
            {
                missionDiff = missionDiff >= 0 ? missionDiff : 0;
                missionTextNode = _missionPluralTexts[_missionId.ToString()];
                _animationPlayer.AddInChannel(_configuration.MissionChannelId, new ChangeStateAction(GetMissionTextId(_missionId, false),
                    () => _missionTxtNode.StateMachine));
            }
            missionTextNode.TextRenderer.Text = missionDiff.ToString();
            _animationPlayer.PlayChannel(_configuration.MissionChannelId);
    }

        /// <summary>
        /// Finds the first sound player under the configured sound node and queues a one-time play
        /// of it on the mission channel.
        /// </summary>
        private void AddSoundToMission()
        {
            var sound = GameEnvironment.RootScene.FindById<ControlNode>(_configuration.MissionSoundNodeId).GetFirstChild<SoundPlayerNode>();

            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            actionBuilder.Add(new PlaySoundOnceAction(() => sound));

            _animationPlayer.AddInChannel(_configuration.MissionChannelId,
            new Monosyne.Actions.Interval.SequenceInterval(actionBuilder.Build()));
            _animationPlayer.PlayChannel(_configuration.MissionChannelId);
        }

        /// <summary>
        /// A new mission takes its id and limits from the first currentMission entry and resets
        /// both counts to 0. The panel is redrawn even when the payload holds no mission.
        /// </summary>
        private Task OnReceivedMissionData(global::Messaging.Message<SweetToothMissionDto> response)
        {
            var payload = response.Payload;
            if (payload?.currentMission != null)
            {
                _missionId = (int)payload.currentMission[0].amount.missionId;
                _goalLimit = (int)payload.currentMission[0].amount.goalLimit;
                _spinLimit = (int)payload.currentMission[0].amount.spinLimit;
                _missionProgressCount = 0;
                _missionSpinsCount = 0;
            }

            UpdateMissionsPanel();

            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Queues the start of the "BonusGameFeature" with the given game id on the mission
        /// channel.
        /// </summary>
        private void BuildBonusGame(string actionName)
        {
            _animationPlayer.AddInChannel(_configuration.MissionChannelId,
                new StartFeatureAction("BonusGameFeature", 0, GameEnvironment.SlotEventDispatcher, actionName));
            _animationPlayer.PlayChannel(_configuration.MissionChannelId);
        }

        /// <summary>
        /// Stops the mission channel, unhooks every handler added in OnInitialize, and disposes all
        /// event-bus and messaging subscriptions.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
            _animationPlayer.StopChannel(_configuration.MissionChannelId);
            StateMachine.InitToIdle.Triggered -= OnInitTriggered;
            StateMachine.InitToFreeSpinRecovery.Triggered -= OnInitTriggered;
            StateMachine.InitToGiftSpinRecovery.Triggered -= OnInitTriggered;
            StateMachine.Bonus.Exited -= OnInitFromBonus;
            GameEnvironment.SlotState.StartGeneralRespin -= OnInitTriggeredFromRespin;
            foreach (var disposable in _subscriptions)
            {
                disposable.Dispose();
            }

            _subscriptions.Clear();
        }
    }
}
