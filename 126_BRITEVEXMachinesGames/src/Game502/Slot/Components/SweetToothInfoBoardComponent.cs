/*
 * Drives the info board for the coin grab feature: a full-screen panel showing collected chips
 * with their multipliers, jackpot frames and the average bet, opened by an info button or
 * automatically when a coin grab ends. Chip positions and multipliers are read from
 * CurrentResponse by SweetToothValuesCalculator into _chipMultipliers and _coinGrabProgress, then
 * written into the Chip_N text nodes before the board is shown. All visual changes are queued as
 * ChangeStateAction items on one animation channel and only run when PlayChannel is called.
 * Segment events, request-state hooks and respin hooks all change the info button's click
 * subscription and look, coordinated through _isListenerAdded and _stateBelowSegment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Messaging;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Scene;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab;
using BRITEVEX.Machines.Games.Game502.Slot.Dto;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Messaging;
using BRITEVEX.SlotEventDispatcher.EventData;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Games.Game502.Slot.Components
{
    public class SweetToothInfoBoardComponent : SlotComponentBase
    {
        private readonly IChannelControllable _animationPlayer;
        private readonly ISlotomaniaMessagingService _messagingService;

        /// <summary>
        /// Every state change this component makes is queued on this one channel, so actions queued
        /// by different methods run together at the next PlayChannel call.
        /// </summary>
        private const string ChannelId = "CoinGrabInfoButtonId";
        private const string MinorJackpotFrameId = "minor";
        private const string Major_0_JackpotFrameId = "major0";
        private const string Major_1_JackpotFrameId = "major1";
        private const string GrandJackpotFrameId = "grand";
        private const string ReelsChipsId = "reelsChips";
        private const string IButtonId = "i_button";
        private const string InfoBoardBackToGameButtonId = "btn_backToGame";
        private const string MultiplierTextNodeId = "txt_fastCash";
        private const string AverageBetTextNodeId = "txt_avgBet";
        /// <summary>
        /// Passed to FadeNode as its fade strength when the overlay is created.
        /// </summary>
        private const float FadeCoefficient = 0.8f;
        public ISlotComponents502Configuration Configuration { get; set; }

        private ContainerNode _featureHolder;
        private ControlNode _infoBoard;
        private ControlNode _minorJackpotFrame;
        private ControlNode _major_0_JackpotFrame;
        private ControlNode _major_1_JackpotFrame;
        private ControlNode _grandJackpotFrame;

        private ButtonNode _infoButton;
        private ButtonNode _infoBoardBackToGameButton;
        private FadeNode _fadeNode;
        private ContainerNode _fadesContainer;
        /// <summary>
        /// True while OnInfoButtonClicked is attached to _infoButton.Clicked; checked before adding
        /// so the handler is never attached twice.
        /// </summary>
        private bool _isListenerAdded;
        private SweetToothValuesCalculator _valuesCalculator = new SweetToothValuesCalculator();
        /// <summary>
        /// Number of newly stuck icons in the current response, set by ComputeChipMultipliers; it
        /// also bounds how many Chip_N nodes are filled and cached.
        /// </summary>
        private int _coinGrabProgress;
        private ContainerNode _reelsChips;
        private ScatterBucksReelInfo[] _scatterBucksReelInfos;
        private List<IDisposable> _subscribers = new List<IDisposable>();
        private List<ControlNode> _cachedChipsNodes = new List<ControlNode>();
        /// <summary>
        /// Multipliers indexed [position / 5, position % 5], so it holds board positions 0 to 14;
        /// cleared to zero before each refill.
        /// </summary>
        private double[,] _chipMultipliers = new double[3, 5];
        /// <summary>
        /// Count of Chip_N nodes that ResetChipsOnInfoBoard returns to their default state.
        /// </summary>
        private int _maxCoinGrabProgress = 15;
        /// <summary>
        /// Set while the bet is below the progressive segment; while true, the request-state hooks
        /// leave the info button alone.
        /// </summary>
        private bool _stateBelowSegment = false;



        public SweetToothInfoBoardComponent(
            AnimationPlayerComponent animationPlayer,
            ISlotomaniaMessagingService service, IEventBusService eventBusService)
        {
            _animationPlayer = animationPlayer.AnimationPlayer;
            _messagingService = service;
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // AddSubscriptions is async void and returns at its first await, so the rest of this
            // method runs before the event bus subscriptions exist.
            AddSubscriptions();

            // Must run before the FindById calls below, which search inside the loaded _infoBoard.
            InitializeInfoBoard();
            InitializeFadeEffect();

            _reelsChips = _infoBoard.FindById<ContainerNode>(ReelsChipsId);
            _averageBetTextNode = _infoBoard.FindById<BitmapTextNode>(AverageBetTextNodeId);

            _minorJackpotFrame = _infoBoard.FindById<ControlNode>(MinorJackpotFrameId);
            _major_0_JackpotFrame = _infoBoard.FindById<ControlNode>(Major_0_JackpotFrameId);
            _major_1_JackpotFrame = _infoBoard.FindById<ControlNode>(Major_1_JackpotFrameId);
            _grandJackpotFrame = _infoBoard.FindById<ControlNode>(GrandJackpotFrameId);

            // The info button is looked up in the root scene, not inside the board, so it stays
            // visible while the board is hidden.
            _infoButton = GameEnvironment.RootScene.FindById<ButtonNode>(IButtonId);
            _infoButton.DrawOrder = 3;
            _infoBoardBackToGameButton = _infoBoard.FindById<ButtonNode>(InfoBoardBackToGameButtonId);
            _infoBoardBackToGameButton.Clicked += OnBackToGameButtonClicked;

            _scatterBucksReelInfos = StartGameResponse.ScatterBucksReelInfos;
            // Fills the multipliers and chip texts from the current response, so the board is
            // correct if opened before any progress message arrives.
            ComputeChipMultipliers();
            CacheChipsAndMultipliers();

            // The button is dimmed while a request is in progress and restored when it ends,
            // unless the bet is below the segment.
            StateMachine.MakeRequest.Entering += DisableInfoButton;
            StateMachine.MakeRequest.Exited += EnableInfoButton;
            GameEnvironment.SlotState.StartGeneralRespin += ForceButtonStateActive;
            GameEnvironment.SlotState.StopGeneralRespin += ForceButtonStateActive;
        }
        /// <summary>
        /// Only the button's look is forced to Enabled; the click subscription and
        /// _stateBelowSegment are left as they are.
        /// </summary>
        private void ForceButtonStateActive(SpinResponseEx obj)
        {
            _animationPlayer.AddInChannel(
                       ChannelId,
                       new ChangeStateAction(
                           SweetToothCoinGrabBoardUtils.IButtonStates[CoinGrabMiniBoardState.Enabled],
                           () => _infoButton.StateMachine));
            _animationPlayer.PlayChannel(ChannelId);
        }

        protected override void OnDispose()
        {
            // Cancelling stops a pending auto-hide from closing the board or publishing the finish
            // event after disposal.
            _infoBoardDelayToken?.Cancel();
            _subscribers?.DisposeAll();
            _subscribers?.Clear();
            _cachedChipsNodes?.DisposeAll();
            _cachedChipsNodes?.Clear();
            _reelsChips?.Dispose();
            _infoButton?.Dispose();
            _infoBoardBackToGameButton?.Dispose();

            // The fade overlay is torn down before the board, each removed from its parent before
            // being disposed.
            DisposeFadeEffect();
            DisposeInfoBoard();

            base.OnDispose();
        }

        protected override bool HandleEvent(IEvent e)
        {
            // Only segmentation events for the configured progressive bar are handled; every other
            // event falls through, and the method always returns false.
            if (SegmentationTotalBetChangedEvent.TryGetSegmentState(e, Configuration.ProgressiveBarSegmentationId,
                out var segmentState))
            {
                if (segmentState == SegmentationTotalBetChangedState.BelowSegment)
                {
                    // _isListenerAdded keeps the segment handling from attaching
                    // OnInfoButtonClicked twice. EnableInfoButton and DisableInfoButton keep
                    // this flag in step with the subscription.
                    if (_isListenerAdded)
                    {
                        _infoButton.Clicked -= OnInfoButtonClicked;
                        _isListenerAdded = false;
                    }

                    // During a respin the handler is already detached, but the flag and the
                    // disabled look are not applied, so the request-state hooks still control the
                    // button.
                    if (CurrentResponse.Respin.NextSpinWillBeRespin)
                    {
                        return false;
                    }

                    _stateBelowSegment = true;
                    _animationPlayer.AddInChannel(
                        ChannelId,
                        new ChangeStateAction(
                            SweetToothCoinGrabBoardUtils.IButtonStates[CoinGrabMiniBoardState.Disabled],
                            () => _infoButton.StateMachine));
                    _animationPlayer.PlayChannel(ChannelId);
                }
                else
                {
                    // Any segment state other than BelowSegment re-attaches the click handler and
                    // shows the button enabled.
                    if (!_isListenerAdded)
                    {
                        _infoButton.Clicked += OnInfoButtonClicked;
                        _isListenerAdded = true;
                    }

                    _stateBelowSegment = false;
                    _animationPlayer.AddInChannel(
                        ChannelId,
                        new ChangeStateAction(
                            SweetToothCoinGrabBoardUtils.IButtonStates[CoinGrabMiniBoardState.Enabled],
                            () => _infoButton.StateMachine));
                    _animationPlayer.PlayChannel(ChannelId);
                }
            }

            return false;
        }

        protected override void OnStop()
        {
            // Removing a handler that is not attached does nothing in C#, so these lines work
            // whatever state the button is in; _isListenerAdded is not reset here.
            _infoBoardBackToGameButton.Clicked -= OnBackToGameButtonClicked;
            _infoButton.Clicked -= OnInfoButtonClicked;
            StateMachine.MakeRequest.Entering -= DisableInfoButton;
            StateMachine.MakeRequest.Exited -= EnableInfoButton;
            GameEnvironment.SlotState.StartGeneralRespin -= ForceButtonStateActive;
            GameEnvironment.SlotState.StopGeneralRespin -= ForceButtonStateActive;

            base.OnStop();
        }

        /// <summary>
        /// Runs when the request state exits; when below segment the button stays disabled and
        /// detached.
        /// </summary>
        private void EnableInfoButton()
        {
            if (_stateBelowSegment)
                return;
            if (!_isListenerAdded)
            {
                _infoButton.Clicked += OnInfoButtonClicked;
                _isListenerAdded = true;
            }
            _animationPlayer.AddInChannel(
                ChannelId,
                new ChangeStateAction(SweetToothCoinGrabBoardUtils.IButtonStates[CoinGrabMiniBoardState.Enabled],
                    () => _infoButton.StateMachine));
            _animationPlayer.PlayChannel(ChannelId);
        }

        /// <summary>
        /// Runs when a request starts: detaches the click handler, closes an open board and shows
        /// the dimmed state. Skipped below segment, where HandleEvent has already disabled the
        /// button.
        /// </summary>
        private void DisableInfoButton()
        {
            if (_stateBelowSegment)
                return;
            _infoButton.Clicked -= OnInfoButtonClicked;
            _isListenerAdded = false;

            // Returns at once if the board is already hidden, so calling it here only closes a
            // board that is open.
            OnBackToGameButtonClicked();

            _animationPlayer.AddInChannel(
                ChannelId,
                new ChangeStateAction("dimmed",
                    () => _infoButton.StateMachine));
            _animationPlayer.PlayChannel(ChannelId);
        }

        /// <summary>
        /// The messenger subscription is awaited first; the two event bus subscriptions are made
        /// only once it completes, which can be after the component was disposed.
        /// </summary>
        private async void AddSubscriptions()
        {
            _subscribers.Add(
                 await _messagingService.Messenger.Subscribe<SweetToothCoinGrabProgressDto>(
                     Configuration.EndCoinGrabProgressionMessageId,
                     OnReceivedProgress,
                     receiveMode: MessageReplayMode.ReceiveTopStrategy));
            _subscribers.Add(_eventBusService.Subscribe<WaitActionAndData>(
                Configuration.SweetToothTopic,
                Configuration.SweetToothShowInfoBoardEvent, ShowInfoBoard));
            // This subscription is added to _subscribers, so it is disposed in OnDispose.
            _subscribers.Add(_eventBusService.Subscribe<double>(
                Configuration.SweetToothTopic,
                Configuration.SweetToothAverageBetForInfoBoardEvent, UpdateAverageBet));
            // Disposed while the messenger subscribed: what was added after OnDispose is released here.
            if (!IsControllerAlive)
            {
                _subscribers.DisposeAll();
                _subscribers.Clear();
            }
        }

        private void UpdateAverageBet(double value)
        {
            // Only stores the value; the text node is updated the next time the board opens.
            _averageBet = value;
        }

        /// <summary>
        /// The wait action is marked not skippable while the data is refreshed and the board
        /// opened. ShowInfoBoardAtCoinGrabEnd returns at its first await, so Skip becomes true
        /// right after the board starts opening, not after the 3 second display.
        /// </summary>
        private void ShowInfoBoard(WaitActionAndData data)
        {
            data.WaitAction.Skip = false;
            ComputeChipMultipliers();
            CacheChipsAndMultipliers();
            ShowInfoBoardAtCoinGrabEnd();
            data.WaitAction.Skip = true;
        }

        private async void ShowInfoBoardAtCoinGrabEnd()
        {
            // A newer call cancels the pending delay of an older one, so only the latest call
            // hides the board and publishes the finish event.
            if (_infoBoardDelayToken != null)
            {
                _infoBoardDelayToken.Cancel();
            }

            _infoBoardDelayToken = new CancellationTokenSource();
            OnInfoButtonClicked();
            try
            {
                // The board stays open for 3000 ms; cancellation during the delay throws and ends
                // the method without hiding or publishing.
                await Task.Delay(3000, _infoBoardDelayToken.Token);
            }
            catch (OperationCanceledException)
            {
                return;
            }

            // Also catches a cancel that arrives after the delay finished but before this
            // continuation ran.
            if (_infoBoardDelayToken.IsCancellationRequested)
            {
                return;
            }
            OnBackToGameButtonClicked();
            // Published only after the full delay without cancellation, signalling that the coin
            // grab end display is done.
            _eventBusService.PublishSimple(
                Configuration.SweetToothCoinGrabFinishTopic,
                Configuration.SweetToothFinishCoinGrabEvent);
        }

        /// <summary>
        /// The message payload is not read; everything is recomputed from CurrentResponse.
        /// </summary>
        private Task OnReceivedProgress(Message<SweetToothCoinGrabProgressDto> arg)
        {
            ComputeChipMultipliers();
            CacheChipsAndMultipliers();
            return Task.CompletedTask;
        }

        private void ComputeChipMultipliers()
        {
            // Each entry carries a board position and an icon; the count of entries becomes the
            // coin grab progress.
            var indices = _valuesCalculator.ReadNewStickyIconsFromResponse(CurrentResponse).ToList();
            var rowIndex = 5;
            _coinGrabProgress = indices.Count;

            Array.Clear(_chipMultipliers, 0, _chipMultipliers.Length);
            foreach (var chip in indices)
            {
                // Board rows are 5 wide: position 7 gives row 1, column 2. A position of 15 or
                // more gives row 3 and throws IndexOutOfRangeException on the 3 by 5 array.
                var row = chip.Position / rowIndex;
                var column = chip.Position % rowIndex;
                // Only the first value of the returned result is stored for each chip.
                var result = _valuesCalculator.GetMultiplier(0, chip.Icon, _scatterBucksReelInfos);

                _chipMultipliers[row, column] = result[0];
            }
        }

        /// <summary>
        /// Gives the same count as _coinGrabProgress, but read fresh from the current response each
        /// call.
        /// </summary>
        private int GetCoinGrabProgressFromFeatureState() =>
            _valuesCalculator.ReadNewStickyIconsFromResponse(CurrentResponse)
                .ToList().Count;

        private void InitializeFadeEffect()
        {
            _fadesContainer =
                new ContainerNode(Scenes.FeatureTopMost.Game, 0);
            // The fade node is created here but attached to the container only while the board is
            // open.
            _fadeNode =
                new FadeNode(Scenes.FeatureTopMost.Game, FadeCoefficient);
            Scenes.FeatureTopMost.AddChild(_fadesContainer);
        }

        private void DisposeFadeEffect()
        {
            Scenes.FeatureTopMost?.RemoveChild(_fadesContainer);
            // The fade node may already have been detached by OnBackToGameButtonClicked, so it is
            // removed only when present.
            if (_fadesContainer.Children.Contains(_fadeNode))
            {
                _fadesContainer.RemoveChild(_fadeNode);
            }

            _fadeNode?.Dispose();
            _fadesContainer?.Dispose();
        }

        private void InitializeInfoBoard()
        {
            // DrawOrder 100 on the holder controls where the board is drawn within the top-most
            // feature scene.
            _featureHolder =
                new ContainerNode(Scenes.FeatureTopMost.Game, 0)
                {
                    DrawOrder = 100
                };
            // The board is built from the configured resource path by the scene factory.
            _infoBoard = ResourceUtils.CreateAndInitializeExt<ControlNode>(SceneFactory, Configuration.CoinGrabInfoBoardPath);
            _featureHolder.AddChild(_infoBoard);
            Scenes.FeatureTopMost.AddChild(_featureHolder);
        }


        private void DisposeInfoBoard()
        {
            Scenes.FeatureTopMost.RemoveChild(_featureHolder);
            _featureHolder.RemoveChild(_infoBoard);
            _infoBoard?.Dispose();
            _featureHolder?.Dispose();
        }

        /// <summary>
        /// Used both for player clicks and the automatic coin grab end display. Nothing here calls
        /// PlayChannel; the queued show and frame actions play when ShowChipsOnInfoBoard plays the
        /// channel on either of its paths.
        /// </summary>
        private void OnInfoButtonClicked()
        {
            // The check keeps repeated opens from adding the fade node twice.
            if (!_fadesContainer.Children.Contains(_fadeNode))
            {
                _fadesContainer.AddChild(_fadeNode);
            }
            _infoBoard.Hidden = false;
            _animationPlayer.AddInChannel(ChannelId,
                new ChangeStateAction(
                    "show_with_btn",
                    () => _infoBoard.StateMachine));
            ShowJackpotFramesOnInfoBoard();
            ShowChipsOnInfoBoard();
            // Shows the last value pushed by UpdateAverageBet, or 0 if none has arrived.
            CalculateAnShowAverageBet();
        }

        private void CalculateAnShowAverageBet()
        {
            _averageBetTextNode.TextLineRenderer.Text = _averageBet.ToCommaSeparatedStringWithFractional();
        }

        private void ShowJackpotFramesOnInfoBoard()
        {
            // The count is compared for exact equality in the order minor, major, grand; a count
            // matching none of them, including one between two thresholds, resets all four frames.
            int progress = GetCoinGrabProgressFromFeatureState();

            // Minor progress shows only the minor frame.
            if (progress == Configuration.MinorJpProgress)
            {
                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction("show",
                        () => _minorJackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction("default",
                        () => _major_0_JackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction("default",
                        () => _major_1_JackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction("default",
                        () => _grandJackpotFrame.StateMachine));
            }
            else if (progress == Configuration.MajorJpProgress)
            {
                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction("show",
                        () => _minorJackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction("show",
                        () => _major_0_JackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction("show",
                        () => _major_1_JackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction("default",
                        () => _grandJackpotFrame.StateMachine));
            }
            else if (progress == Configuration.GrandJpProgress)
            {
                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction("show",
                        () => _minorJackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction("show",
                        () => _major_0_JackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction("show",
                        () => _major_1_JackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction("show",
                        () => _grandJackpotFrame.StateMachine));
            }
            else
            {
                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction("default",
                        () => _minorJackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction("default",
                        () => _major_0_JackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction("default",
                        () => _major_1_JackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction("default",
                        () => _grandJackpotFrame.StateMachine));
            }
        }


        private void ShowChipsOnInfoBoard()
        {
            // With no collected chips every Chip_N node is reset instead; that reset also plays
            // the channel.
            if (_coinGrabProgress == 0)
            {
                ResetChipsOnInfoBoard();
                return;
            }


            // Only the chips cached for the current progress are set to Enabled; chips above that
            // count keep whatever state they had.
            foreach (var chip in _cachedChipsNodes)
            {
                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction(
                        SweetToothCoinGrabBoardUtils.ChipStates[CoinGrabMiniBoardState.Enabled].Item1,
                        () => chip.StateMachine));
            }

            _animationPlayer.PlayChannel(ChannelId);
        }

        private void CacheChipsAndMultipliers()
        {
            // Rebuilt each call so the list matches the current progress.
            _cachedChipsNodes.Clear();
            var rowIndex = 3;

            // Chip nodes are numbered from 1, so chip i is the node Chip_i.
            for (var i = 1; i <= _coinGrabProgress; i++)
            {
                var chip = _reelsChips.FindById<ControlNode>(GetNodeName(i));
                var chipMultiplierString = chip.FindById<BitmapTextNode>(MultiplierTextNodeId);
                // Chips are laid out 3 per group here, and the array is read as [column, row]:
                // Chip_7 gives (i - 1) = 6, column 0, row 2, so it shows _chipMultipliers[0, 2].
                var row = (i - 1) / rowIndex;
                var column = (i - 1) % rowIndex;
                chipMultiplierString.TextLineRenderer.Text =
                    string.Format(@"X" + _chipMultipliers[column, row], new object[0]);

                _cachedChipsNodes.Add(chip);
            }
        }

        private string GetNodeName(int index) => $"Chip_{index}";

        private void OnBackToGameButtonClicked()
        {
            // Makes the method a no-op on a closed board, so the hooks and the auto-hide can call
            // it at any time.
            if (_infoBoard.Hidden)
            {
                return;
            }

            // The fade node is detached before hiding so the dim overlay goes away with the board.
            if (_fadesContainer.Children.Contains(_fadeNode))
            {
                _fadesContainer.RemoveChild(_fadeNode);
            }

            _animationPlayer.AddInChannel(ChannelId,
                new ChangeStateAction(
                    "hide",
                    () => _infoBoard.StateMachine));
            _animationPlayer.PlayChannel(ChannelId);
            // Hidden is set right after the hide animation is started, not after it finishes.
            _infoBoard.Hidden = true;
        }

        private void ResetChipsOnInfoBoard()
        {
            // Resets all 15 nodes regardless of progress, so chips shown in an earlier round are
            // cleared.
            for (var i = 1; i <= _maxCoinGrabProgress; i++)
            {
                // Declared inside the loop, so each queued action captures its own chip node.
                var chip = _reelsChips.FindById<ControlNode>(GetNodeName(i));

                _animationPlayer.AddInChannel(
                    ChannelId,
                    new ChangeStateAction(
                        "default",
                        () => chip.StateMachine));
            }

            _animationPlayer.PlayChannel(ChannelId);
        }
        /// <summary>
        /// Latest average bet received from the event bus; shown in the board text when it opens.
        /// </summary>
        private double _averageBet;
        /// <summary>
        /// Owns the pending auto-hide delay; replaced on each coin grab end display and cancelled
        /// on dispose.
        /// </summary>
        private CancellationTokenSource _infoBoardDelayToken;
        private readonly IEventBusService _eventBusService;
        private BitmapTextNode _averageBetTextNode;
    }
}
