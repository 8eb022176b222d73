/*
 * Drives a map of scene cells progress_cell_0 to progress_cell_28 from chip-service progress and
 * launches bonus features from it. Progress arrives three ways: GetProgress reads it on init,
 * recovery, bonus exit and respin start; OnReceivedProgressData takes it from progression
 * messages; a coin-grab end message stores a pending value that ChangeProgressAfterCgAnimations
 * applies on the finish event. Every cell change and bonus launch is queued as an action in one
 * animation-player channel and played from there. AreNodesInDefaultState, set by the all-cell
 * state changes, decides whether UpdateProgressMap animates anything, and the configuration must
 * be added before initialization.
 */
using Core;
using BRITEVEX.Messaging;
using Core.Utils;
using BRITEVEX.AnimationActions;
// using BRITEVEX.AnimationActions.Actions; (a namespace the program does not hold; nothing of it is used here)
using EventBus.Extensions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.StateMachine.Handlers;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Events;
using BRITEVEX.Chips.Api.Service;
// using BRITEVEX.Core.Sound; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Components.StateHandlers;
using BRITEVEX.Machines.Slots.Events;
using BRITEVEX.Machines.Slots.Games.Common.ActionHandlers;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using Messaging;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Components.StateHandlers.ChipsBetState;
using System;
using BonusGame.Extensions;
// using BRITEVEX.Machines.Actions.Machines; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Games.Game502.Slot.Dto;
using BRITEVEX.Machines.Games.Game502.Slot.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ScreenViewControllers;
using BRITEVEX.Machines.Slots.Navigation;
using BRITEVEX.SkuHandler.API.Model.Data;
using XLog;

namespace BRITEVEX.Machines.Games.Game502.Slot.Components
{
    public class SweetToothMapProgressComponent : DataDrivenAnimationComponentBase
    {
        private readonly IChannelControllable _animationPlayer;
        private readonly IEventBusService _eventBusService;
        private readonly IRenvatraMessagingService _messagingService;
        private readonly IChipsService _chipsService;

        private static readonly Logger Logger = LogManager.Default.GetLogger(typeof(SweetToothMapProgressComponent).Name);

        /// <summary>
        /// Every cell animation and bonus launch is appended to this one channel, and OnDispose
        /// stops it.
        /// </summary>
        private const string ChannelId = "ExternalBonusGameChannelId";
        private const string AnimationIdleId = "anim_idle";
        private const string AnimationStaticCurrentId = "static_current";
        private const string AnimationStaticDisabledId = "static_disabled";
        private const string AnimationStaticCompletedId = "static_completed";
        private const string AnimationStaticCoinGrabId = "static_CG";
        private const string LaunchSweetToothFactoryCoinGrabEvent = "LaunchSweetToothFactoryCoinGrabEvent";

        /// <summary>
        /// Highest cell index: the map has 29 cells, 0 to 28, and the loops over all cells run to
        /// this value inclusive.
        /// </summary>
        private const int NodesMaxCount = 28;

        /// <summary>
        /// True only when the last all-cell change was to "default"; UpdateProgressMap does nothing
        /// while it is false, and HandleEvent uses it to skip restoring a map already in the
        /// default look.
        /// </summary>
        private bool AreNodesInDefaultState;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable> { };

        public string ProgressionMessageId;
        public string ProgressionBetweenMissionMessageId;
        public string ProgressionKey;
        public string[] ProgressServiceKeys;
        private ISlotComponents502Configuration _configuration;
        /// <summary>
        /// Current map position: 0 means no cell reached, and a value equal to the configured
        /// coin-grab progression shows the coin-grab state instead of a map animation.
        /// </summary>
        private int _progress;
        private double _averageBet;
        private double _totalBet;
        /// <summary>
        /// Progress reported at the end of a coin grab, applied when the coin grab's finish event
        /// arrives.
        /// </summary>
        private int _progressAfterCoinGrab;
        /// <summary>
        /// Set before the first await in AddSubscriberForChipsMessages, so the calls from
        /// OnInitialize and from each respin start subscribe only once.
        /// </summary>
        private bool _isSubscribedToChipsMessages;

        public SweetToothMapProgressComponent(IEventBusService eventBusService, AnimationPlayerComponent animationPlayer,
            IRenvatraMessagingService service, IChipsService chipsService, MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, ArtEngineComponent artMainEngine = null) :
                base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _animationPlayer = animationPlayer.AnimationPlayer;
            _eventBusService = eventBusService;
            _messagingService = service;
            _chipsService = chipsService;
        }

        /// <summary>
        /// Needed before OnInitialize, because AddSubscriberForChipsMessages reads the
        /// configuration for its later subscriptions.
        /// </summary>
        public void AddConfiguration(ISlotComponents502Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            AddSubscriberForChipsMessages();
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Init to idle, both recovery transitions and leaving the bonus state all refresh
            // progress from the chip service.
            StateMachine.InitToIdle.Triggered += OnInitTriggered;
            StateMachine.InitToFreeSpinRecovery.Triggered += OnInitTriggered;
            StateMachine.InitToGiftSpinRecovery.Triggered += OnInitTriggered;
            StateMachine.Bonus.Exited += OnInitFromBonus;

            GameEnvironment.SlotState.StartGeneralRespin += OnInitTriggeredFromRespin;
            GameEnvironment.SlotState.StopGeneralRespin += OnStopGeneralRespin;
        }

        private void OnStopGeneralRespin(SpinResponseEx obj)
        {
            // After a general respin ends, every cell is set to the coin-grab state again.
            ChangeAllNodesState(AnimationStaticCoinGrabId);
        }

        /// <summary>
        /// Runs on every general respin start; subscriptions are only added once.
        /// </summary>
        private async void OnInitTriggeredFromRespin(SpinResponseEx obj)
        {
            // Progress is fetched first so the map update sees the stored value; whatever that
            // update queues, the cells are then put into the coin-grab state.
            await GetProgress();

            AddSubscriberForChipsMessages();
            if (_progress != _configuration.CoinGrabProgression && !CurrentResponse.Respin.NextSpinWillBeRespin)
            {
                UpdateProgressMap();
            }
            ChangeAllNodesState(AnimationStaticCoinGrabId);
        }

        protected override void OnStop()
        {
            StateMachine.InitToIdle.Triggered -= OnInitTriggered;
            StateMachine.InitToFreeSpinRecovery.Triggered -= OnInitTriggered;
            StateMachine.InitToGiftSpinRecovery.Triggered -= OnInitTriggered;
            StateMachine.Bonus.Exited -= OnInitFromBonus;

            GameEnvironment.SlotState.StartGeneralRespin -= OnInitTriggeredFromRespin;
            GameEnvironment.SlotState.StopGeneralRespin -= OnStopGeneralRespin;

            base.OnStop();
        }

        /// <summary>
        /// Adapts the parameterless Exited event to OnInitTriggered; the EmptyEvent argument is not
        /// read there.
        /// </summary>
        private void OnInitFromBonus()
        {
            OnInitTriggered(new EmptyEvent());
        }

        private async Task GetProgress()
        {
            // Reads ProgressionKey from the raw chip data of ProgressServiceKeys for this game; a
            // null result, null data or a missing key all give 0, so the map shows no progress.
            var progress = await _chipsService.GetRawDataByNativeName(ProgressServiceKeys, GameId);
            var progressValue = 0;

            if (progress?.Data != null)
            {
                progressValue = progress.Data.ContainsKey(ProgressionKey) ? Convert.ToInt32(progress.Data[ProgressionKey]) : 0;
            }

            _progress = progressValue;
        }

        private async void OnInitTriggered(Monosyne.Events.Event e)
        {
            await GetProgress();
            // No map animation while progress equals the coin-grab threshold or while another
            // respin follows.
            if (_progress != _configuration.CoinGrabProgression && !CurrentResponse.Respin.NextSpinWillBeRespin)
            {
                UpdateProgressMap();
            }
        }

        /// <summary>
        /// async void, so callers do not wait; the event-bus handlers below are registered only
        /// after both messenger subscriptions complete.
        /// </summary>
        private async void AddSubscriberForChipsMessages()
        {
            if (_isSubscribedToChipsMessages)
            {
                return;
            }
            _isSubscribedToChipsMessages = true;
            _subscriptions.Add(await _messagingService.Messenger.Subscribe<SweetToothMapProgressDto>(ProgressionMessageId, OnReceivedProgressData,
                messagePredicate: null, MessageReplayMode.ReplayAll));
            _subscriptions.Add(await _messagingService.Messenger.Subscribe<SweetToothCoinGrabProgressDto>
                (_configuration.EndCoinGrabProgressionMessageId, OnReceivedProgressAfterCoinGrabData,
                messagePredicate: null, MessageReplayMode.ReplayAll));
            _subscriptions.Add(_eventBusService.SubscribeSimple(_configuration.SweetToothCoinGrabFinishTopic, _configuration.SweetToothFinishCoinGrabEvent, ChangeProgressAfterCgAnimations));
            _subscriptions.Add(_eventBusService.SubscribeSimple(_configuration.SweetToothStartBonusGameTopic, _configuration.SweetToothStartBonusGameEvent, StartBonusAfterSpin));
            // Unlike the others, this topic and event name are fixed, and the handler ignores the
            // payload.
            _subscriptions.Add(_eventBusService.Subscribe<object>("BRITEVEX.BonusGame", LaunchSweetToothFactoryCoinGrabEvent, StartCoinGrabBonus));
            // Disposed while the messenger subscribed: what was added after OnDispose is released here.
            if (!IsControllerAlive)
            {
                _subscriptions.DisposeAll();
                _subscriptions.Clear();
            }
        }

        private void StartCoinGrabBonus(object obj)
        {
            BuildBonusGame("SweetToothFactoryCoinGrab");
        }

        /// <summary>
        /// Queues the coin grab and then the prize wheel feature in the channel, in that order.
        /// </summary>
        private void StartBonusAfterSpin()
        {
            BuildBonusGame("SweetToothFactoryCoinGrab");
            BuildBonusGame(_configuration.PrizeWheelGameId);
        }

        private void ChangeProgressAfterCgAnimations()
        {
            // The info board sends one finish event per coin grab, heard once now that the
            // subscription is not repeated on each respin start.
            _progress = _progressAfterCoinGrab;
            // Order matters: the completed and start-cell animations play first, then every cell
            // goes to "default", which sets AreNodesInDefaultState so UpdateProgressMap is not
            // skipped. Example: a pending value of 3 ends with cells 1 and 2 completed and cell 3
            // animated into the current state.
            ChangeAllNodesToCompletedStateAfterCoinGrab();
            ChangeAllNodesStateAfterCoinGrab("default");
            UpdateProgressMap();
        }

        private void ChangeAllNodesStateAfterCoinGrab(string state)
        {
            // Runs from 28 down to 0 inclusive, while ChangeAllNodesToCompletedStateAfterCoinGrab
            // leaves cell 0 to a separate action.
            for (var index = NodesMaxCount; index >= 0; index--)
            {
                var node = GameEnvironment.RootScene.FindById<ControlNode>(GetNodeName(index));
                // The lambda reads node.StateMachine only when the action runs, and each iteration
                // captures its own node variable.
                _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction(state, () => node.StateMachine));
            }
            
            AreNodesInDefaultState = state == "default";
            _animationPlayer.PlayChannel(ChannelId);
        }

        private void ChangeAllNodesToCompletedStateAfterCoinGrab()
        {
            // Cells 28 down to 1 go to completed while cell 0 plays "anim", all inside one
            // parallel interval, so the whole map changes at once rather than cell by cell.
            var actionsBuilder = ParallelActionBuilder.CreateActionBuilder();
            for (var index = NodesMaxCount; index > 0; index--)
            {
                var node = GameEnvironment.RootScene.FindById<ControlNode>(GetNodeName(index));
                actionsBuilder.Add(new WaitStateAction(AnimationStaticCompletedId,
                    new StateMachineSource(() => node.StateMachine)));
            }

            var startNode = GameEnvironment.RootScene.FindById<ControlNode>(GetNodeName(0));
            actionsBuilder.Add(new WaitStateAction("anim", new StateMachineSource(() => startNode.StateMachine)));
            _animationPlayer.AddInChannel(ChannelId, new ParallelInterval(actionsBuilder.Build()));
            _animationPlayer.PlayChannel(ChannelId);
        }

        private Task OnReceivedProgressAfterCoinGrabData(Message<SweetToothCoinGrabProgressDto> response)
        {
            var responseData = response.Payload;
            
            // Only items whose id matches one of the two main-progress ids count; if several
            // match, the last amount is kept, but an update is published for each. The kept value
            // is applied only when the coin-grab finish event arrives.
            if (responseData?.sweetToothCoinGrabEnded != null)
                foreach (var sweetToothChipsDataItem in responseData.sweetToothCoinGrabEnded)
                    if (sweetToothChipsDataItem.id == _configuration.UpdateSweetToothFactoryMainProgress || sweetToothChipsDataItem.id == _configuration.UpdateSweetToothFactoryMainProgressForSkipMission)
                    {
                        _progressAfterCoinGrab = (int)sweetToothChipsDataItem.amount;
                        _eventBusService.Publish(_configuration.SweetToothTopic, _configuration.CoinGrabProgressUpdate, _progressAfterCoinGrab);
                    }
            return Task.CompletedTask;
        }

        private void BuildBonusGame(string actionName)
        {
            // Adds a StartFeatureAction for "BonusGameFeature" with the given action name and
            // plays the channel; ResumeProgress passes null as the name.
            _animationPlayer.AddInChannel(ChannelId, new StartFeatureAction("BonusGameFeature", 0,
                slotEventDispatcher: GameEnvironment.SlotEventDispatcher, actionName));
            _animationPlayer.PlayChannel(ChannelId);
        }

        private void StartCoinGrab()
        {
            // Only parks progress at the configured maximum; nothing is animated here.
            _progress = _configuration.MaxMapProgressChipNodes;
            
        }

        private void ChangeNodeStateWithSound(ControlNode node, string animatedState, string staticState, SoundPlayerNode sound)
        {
            var actionsBuilder = ParallelActionBuilder.CreateActionBuilder();
            // The animated state and the sound run as one parallel pair, and the static state is
            // queued after that pair.
            actionsBuilder.Add(new WaitStateAction(animatedState, new StateMachineSource(() => node.StateMachine)));
            actionsBuilder.Add(new PlaySoundOnceAction(() => sound, true, true));
            _animationPlayer.AddInChannel(ChannelId, new ParallelInterval(actionsBuilder.Build()));
            _animationPlayer.AddInChannel(ChannelId, new WaitStateAction(staticState, new StateMachineSource(() => node.StateMachine)));
        }

        private Task OnReceivedProgressData(Message<SweetToothMapProgressDto> response)
        {
            var responseData = response.Payload;
            // A payload without a matching progress id leaves _progress unchanged but still
            // re-runs the threshold check below.
            if (responseData?.sweetToothMainProgression != null)
            {
                foreach (var sweetToothChipsDataItem in responseData.sweetToothMainProgression)
                {
                    if (sweetToothChipsDataItem.id == _configuration.UpdateSweetToothFactoryMainProgress || sweetToothChipsDataItem.id == _configuration.UpdateSweetToothFactoryMainProgressForSkipMission)
                    {
                        _progress = (int)sweetToothChipsDataItem.amount;
                    }
                    if (sweetToothChipsDataItem.id == _configuration.SweetToothFactoryCoinGrabAverageBetNotification)
                    {
                        _averageBet = sweetToothChipsDataItem.amount;
                        Logger.Info($"AverageBet value sent from chips in OnReceivedProgressData(), value = {_averageBet}");
                        _eventBusService.Publish(_configuration.SweetToothCoinValueTopic, _configuration.SweetToothCoinValueEvent, _averageBet);
                    }
                }

                // Only an exact match with the threshold switches every cell to the coin-grab
                // state. Example: with a threshold of 10, an amount of 10 shows the coin-grab
                // state, and 9 animates cell 9 unless a respin follows.
                if (_progress == _configuration.CoinGrabProgression)
                {
                    ChangeAllNodesState(AnimationStaticCoinGrabId);
                    StartCoinGrab();
                }
                else if (!CurrentResponse.Respin.NextSpinWillBeRespin)
                {
                    UpdateProgressMap();
                }
            }
            
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            // Stops the channel so queued cell actions and bonus launches stop, then releases
            // every subscription; one still being created is released by
            // AddSubscriberForChipsMessages itself.
            _animationPlayer.StopChannel(ChannelId);
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            SegmentationTotalBetChangedState state;
            // Reacts only to total-bet segmentation changes for the progressive bar segment, and
            // the handler always returns false.
            if (SegmentationTotalBetChangedEvent.TryGetSegmentState(e, _configuration.ProgressiveBarSegmentationId, out state))
            {
                if (state == SegmentationTotalBetChangedState.Locked)
                {
                    // Locked bet: every cell shows disabled, unless a respin follows, in which
                    // case the event is ignored.
                    if (CurrentResponse.Respin.NextSpinWillBeRespin) return false;
                    ChangeAllNodesState(AnimationStaticDisabledId);
                }

                else if (!AreNodesInDefaultState && !CurrentResponse.Respin.NextSpinWillBeRespin)
                {
                    // Unlocked bet: cells return to "default" and ResumeProgress redraws the
                    // stored progress, only when they were not already default and no respin
                    // follows.
                    ChangeAllNodesState("default");
                    ResumeProgress(_progress);
                }
            }
            return false;
        }

        /// <summary>
        /// Redraws progress without the step-by-step animation. For progress 4, cells 1 to 3 jump
        /// to completed and cell 4 to the current state; cell 0 is untouched, and progress 0 does
        /// nothing. A bonus feature with no action name is also queued.
        /// </summary>
        private void ResumeProgress(int progress)
        {
            if (progress == 0)
            {
                return;
            }

            for (var index = 1; index < progress; index++)
            {
                var previousNode = GameEnvironment.RootScene.FindById<ControlNode>(GetNodeName(index));

                _animationPlayer.AddInChannel(ChannelId, new WaitStateAction(AnimationStaticCompletedId,
                    new StateMachineSource(() => previousNode.StateMachine)));
            }

            var currentNode = GameEnvironment.RootScene.FindById<ControlNode>(GetNodeName(progress));

            // When progress exceeds 28 no cell has that name, and only the current marker is
            // skipped.
            if (currentNode != null)
            {
                _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction(AnimationStaticCurrentId,
                   () => currentNode.StateMachine));
            }
            _animationPlayer.PlayChannel(ChannelId);
            BuildBonusGame(null);
        }

        private void ChangeAllNodesState(string state)
        {
            for (int i = 0; i <= NodesMaxCount; i++)
            {
                var node = GameEnvironment.RootScene.FindById<ControlNode>(GetNodeName(i));
                _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction(state, () => node.StateMachine));
            }
            // Records whether the state just applied to cells 0 to 28 was "default".
            AreNodesInDefaultState = state == "default";
            _animationPlayer.PlayChannel(ChannelId);
        }

        private void UpdateProgressMap()
        {
            // Skips when the map is not in the default look, when progress is 0, or when no cell
            // has that index; progress 1 takes the first-cell path, and higher values use
            // RunNodeAnimation.
            if (!AreNodesInDefaultState || _progress == 0)
            {
                return;
            }

            var name = GetNodeName(_progress);
            var node = GameEnvironment.RootScene.FindById<ControlNode>(name);

            if (node == null)
            {
                return;
            }

            if (_progress == 1)
            {
                RunFirstNodeAnimation(node);
                return;
            }

            RunNodeAnimation(node, _progress);
        }

        private void RunNodeAnimation(ControlNode node, int progressValue)
        {
            // For progress 3, cells 1 and 2 in turn go to completed, each followed by a 30f delay,
            // then the current cell animates with sound.
            for (var index = 1; index < progressValue; index++)
            {
                var previousNode = GameEnvironment.RootScene.FindById<ControlNode>(GetNodeName(index));
                _animationPlayer.AddInChannel(ChannelId, new WaitStateAction(AnimationStaticCompletedId,
                    new StateMachineSource(() => previousNode.StateMachine)));
                _animationPlayer.AddInChannel(ChannelId, new DelayAction(30f));
            }
            
            PlaySoundAndTryBonusGame(node);
        }
        
        private void ChangeNodeState(ControlNode node, string animatedState, string staticState)
        {
            _animationPlayer.AddInChannel(ChannelId, new WaitStateAction(animatedState, new StateMachineSource(() => node.StateMachine)));
            _animationPlayer.AddInChannel(ChannelId, new WaitStateAction(staticState, new StateMachineSource(() => node.StateMachine)));
        }
        
        private string GetNodeName(int index)
        {
            // Example: index 5 gives "progress_cell_5"; every cell lookup depends on this naming.
            return $"progress_cell_{index}";
        }

        private void RunFirstNodeAnimation(ControlNode node)
        {
            var firstNode = GameEnvironment.RootScene.FindById<ControlNode>(GetNodeName(0));
            // Only for progress 1: start cell 0 plays "anim" and returns to "default" before cell
            // 1 animates.
            ChangeNodeState(firstNode, "anim", "default");
            PlaySoundAndTryBonusGame(node);
        }
        
        private void PlaySoundAndTryBonusGame(ControlNode node)
        {
            // Uses the first SoundPlayerNode child of the "progress_sound" node.
            var playSound = GameEnvironment.RootScene.FindById<ControlNode>("progress_sound").GetFirstChild<SoundPlayerNode>();
            ChangeNodeStateWithSound(node, AnimationIdleId, AnimationStaticCurrentId, playSound);
            _animationPlayer.AddInChannel(ChannelId, new DelayAction(30f));
            _animationPlayer.PlayChannel(ChannelId);
            // Registered after PlayChannel; when the channel finishes, the mission wheel feature
            // is queued.
            _animationPlayer.RegisterOnChannelFinished(ChannelId, _ =>
            {
                BuildBonusGame(_configuration.MissionWheelGameId);
            });
        }
    }
}
