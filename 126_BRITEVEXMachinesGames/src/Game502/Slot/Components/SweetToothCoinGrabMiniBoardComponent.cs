/*
 * Drives a mini board of numbered chips and three jackpot frames by queueing state changes on one
 * animation channel. Progress is the count of new sticky icons read from the current spin
 * response, taken at initialization and again when a general respin ends. Progress numbers
 * published on an event bus topic animate the chips and frames directly. Bet segmentation events
 * switch the board between enabled and disabled unless the next spin is a respin, and the start of
 * a general respin switches it to the coin grab look.
 */
using System.Linq;
using EventBus;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Common.ClientMessages;
using BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Segmentation;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;

namespace BRITEVEX.Machines.Games.Game502.Slot.Components
{
    public class SweetToothCoinGrabMiniBoardComponent : SlotComponentBase
    {
        /// <summary>
        /// Node ids in the scene: the board and the three frames are looked up from the root scene,
        /// the background under the board.
        /// </summary>
        private const string MiniBackgroundId = "miniBackground";
        private const string MiniBoardId = "miniBoard";
        private const string MinorJackpotId = "minor";
        private const string MajorJackpotId = "major";
        private const string GrandJackpotId = "grand";
        private const string SweetToothTopic = "SweetToothFactoryTopic";

        private readonly IEventBusService _eventBusService;
        private readonly IChannelControllable _animationPlayer;
        /// <summary>
        /// Every action of this component goes into this one channel; only AnimateCoinGrabMiniBoard
        /// plays it.
        /// </summary>
        private const string ChannelId = "CoinGrabMiniTableAnimationId";

        private ControlNode _miniBoard;
        private ControlNode _minorJackpotFrame;
        private ControlNode _majorJackpotFrame;
        private ControlNode _grandJackpotFrame;
        private ControlNode _miniBoardBackground;

        /// <summary>
        /// Number of chips shown as collected; 0 means no chip, which also selects the no-chip
        /// background.
        /// </summary>
        private int _cgProgress;

        public ISlotComponents502Configuration Configuration { get; set; }

        public SweetToothCoinGrabMiniBoardComponent(
            IEventBusService eventBusService,
            AnimationPlayerComponent animationPlayer)
        {
            _eventBusService = eventBusService;
            // Only the component's animation player is kept; the channel calls go through it.
            _animationPlayer = animationPlayer.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            GameEnvironment.SlotState.StartGeneralRespin += OnCoinGrabSessionStarted;
            GameEnvironment.SlotState.StopGeneralRespin += OnCoinGrabSessionEnded;

            // Progress is read here, before any handler can fire, so the first board animation
            // starts from the saved feature state.
            _cgProgress = GetCoinGrabProgressFromFeatureState();

            base.OnInitialize();
            AddSubscriptions();
            // Nodes must be found before any action runs, because the queued lambdas read these
            // fields when they execute.
            GetCoinGrabMiniBoard();
        }

        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            SegmentationTotalBetChangedState segmentState;
            // Only segmentation changes for the configured progressive bar id are handled; other
            // events fall through.
            if (SegmentationTotalBetChangedEvent.TryGetSegmentState(e, Configuration.ProgressiveBarSegmentationId,
                        out segmentState))
            {
                // At max bet the board is disabled, and at any other segment state it is enabled.
                // Both are skipped when the next spin is a respin, so the coin grab look set at
                // session start is kept.
                if (segmentState == SegmentationTotalBetChangedState.Max && !CurrentResponse.Respin.NextSpinWillBeRespin)
                {
                    AnimateCoinGrabMiniBoard(CoinGrabMiniBoardState.Disabled);
                }
                else if (!CurrentResponse.Respin.NextSpinWillBeRespin)
                {
                    AnimateCoinGrabMiniBoard(CoinGrabMiniBoardState.Enabled);
                }
            }

            // Returns false for every event, handled or not.
            return false;
        }

        private void OnCoinGrabSessionEnded(BRITEVEX.Machines.Networking.Model.SpinResponseEx response)
        {
            // Progress is read again from CurrentResponse so the board shows the chips collected
            // during the session.
            _cgProgress = GetCoinGrabProgressFromFeatureState();
            AnimateCoinGrabMiniBoard(CoinGrabMiniBoardState.Enabled);
            AnimateJackpotFrameOnMiniBoard(_cgProgress, true);
        }

        private void OnCoinGrabSessionStarted(BRITEVEX.Machines.Networking.Model.SpinResponseEx response)
        {
            AnimateCoinGrabMiniBoard(CoinGrabMiniBoardState.CoinGrab);
        }

        private void AnimateCoinGrabMiniBoard(CoinGrabMiniBoardState state)
        {
            // Frames are shown for Enabled and CoinGrab; Disabled puts all three back to default.
            var miniBoardCollectFramesEnabledState = state != CoinGrabMiniBoardState.Disabled;

            // ChipStates maps a board state to a pair: the animation state for the newest chip and
            // the static state for the chips before it.
            AnimateCoinGrabChips(_cgProgress, SweetToothCoinGrabBoardUtils.ChipStates[state].Item1,
                SweetToothCoinGrabBoardUtils.ChipStates[state].Item2);
            AnimateJackpotFrameOnMiniBoard(_cgProgress, miniBoardCollectFramesEnabledState);

            // With progress 0 in Enabled the NoChip background is used. In CoinGrab or Disabled
            // the background for that state is used even at 0.
            if (_cgProgress == 0 && state != CoinGrabMiniBoardState.CoinGrab && state != CoinGrabMiniBoardState.Disabled)
            {
                AnimateCoinGrabMiniBoardBackground(SweetToothCoinGrabBoardUtils.MiniboardBackgroundStates[CoinGrabMiniBoardState.NoChip]);
            }
            else
            {
                AnimateCoinGrabMiniBoardBackground(SweetToothCoinGrabBoardUtils.MiniboardBackgroundStates[state]);
            }

            // Plays what was queued above, in order: chips, frames, background.
            _animationPlayer.PlayChannel(ChannelId);
        }

        private void AnimateCoinGrabMiniBoardBackground(string state)
        {
            _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction(state, () => _miniBoardBackground.StateMachine));
        }

        private int GetCoinGrabProgressFromFeatureState()
        {
            // The count is of new sticky icons in CurrentResponse, not a stored total.
            var coinGrabValuesCalculator = new SweetToothValuesCalculator();

            return coinGrabValuesCalculator.ReadNewStickyIconsFromResponse(CurrentResponse).ToList().Count;
        }

        private void GetCoinGrabMiniBoard()
        {
            _miniBoard = GameEnvironment.RootScene.FindById<ControlNode>(MiniBoardId);
            _minorJackpotFrame = GameEnvironment.RootScene.FindById<ControlNode>(MinorJackpotId);
            _majorJackpotFrame = GameEnvironment.RootScene.FindById<ControlNode>(MajorJackpotId);
            _grandJackpotFrame = GameEnvironment.RootScene.FindById<ControlNode>(GrandJackpotId);
            _miniBoardBackground = _miniBoard.FindById<ControlNode>(MiniBackgroundId);
        }

        private void AddSubscriptions()
        {
            // Progress updates arrive as an int on this topic under the configured message id.
            _eventBusService.Subscribe<int>(SweetToothTopic, Configuration.CoinGrabProgressUpdate,
                UpdateCoinGrabProgress);
        }

        private void UpdateCoinGrabProgress(int progressAmount)
        {
            // Enabled chip states are always used here, whatever the board state, and _cgProgress
            // is left unchanged. A later board change therefore redraws from the value read at
            // init or session end. These actions are only queued; this class plays the channel in
            // AnimateCoinGrabMiniBoard.
            AnimateCoinGrabChips(progressAmount, SweetToothCoinGrabBoardUtils.ChipStates[CoinGrabMiniBoardState.Enabled].Item1,
                SweetToothCoinGrabBoardUtils.ChipStates[CoinGrabMiniBoardState.Enabled].Item2);
            AnimateJackpotFrameOnMiniBoard(progressAmount, true);
        }

        private void PutOnDefaultAllJackpotsFrames()
        {
            // Resets all three frames to their default state.
            _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction("default", () => _minorJackpotFrame.StateMachine));
            _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction("default", () => _majorJackpotFrame.StateMachine));
            _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction("default", () => _grandJackpotFrame.StateMachine));
        }

        /// <summary>
        /// Frames light up cumulatively: minor only at MinorJpProgress, minor and major at
        /// MajorJpProgress, all three at GrandJpProgress. Matching is by equality, not threshold.
        /// For example, with MinorJpProgress 3 and MajorJpProgress 5, a progress of 4 resets every
        /// frame.
        /// </summary>
        private void AnimateJackpotFrameOnMiniBoard(int progressAmount, bool enabled)
        {
            if (!enabled)
            {
                PutOnDefaultAllJackpotsFrames();
                return;
            }

            if (progressAmount == Configuration.MinorJpProgress)
            {
                _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction("show", () => _minorJackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction("default", () => _majorJackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction("default", () => _grandJackpotFrame.StateMachine));
            }
            else if (progressAmount == Configuration.MajorJpProgress)
            {
                _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction("show", () => _minorJackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction("show", () => _majorJackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction("default", () => _grandJackpotFrame.StateMachine));
            }
            else if (progressAmount == Configuration.GrandJpProgress)
            {
                _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction("show", () => _minorJackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction("show", () => _majorJackpotFrame.StateMachine));
                _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction("show", () => _grandJackpotFrame.StateMachine));
            }
            else
            {
                PutOnDefaultAllJackpotsFrames();
            }
        }

        private void AnimateCoinGrabChips(int progressAmount, string animationState, string staticState)
        {
            // Zero progress resets every chip instead of animating one.
            if (progressAmount == 0)
            {
                PutAllChipsOnDefault();
                return;
            }

            // Chips 1 to n-1 jump straight to the static state, and only chip n animates. With
            // progress 3, chip_1 and chip_2 go static, then chip_3 plays, waits and goes static.
            for (var i = 1; i < progressAmount; i++)
            {
                var chip = _miniBoard.FindById<ControlNode>(GetNodeName(i));
                _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction(staticState, () => chip.StateMachine));
            }

            var currentChip = _miniBoard.FindById<ControlNode>(GetNodeName(progressAmount));

            // When no node exists for this index, for example past the last chip, only the earlier
            // chips have been queued.
            if (currentChip == null)
            {
                return;
            }

            _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction(animationState, () => currentChip.StateMachine));
            // Holds the channel until the chip's state machine finishes the animation state, so
            // the static state does not cut it short.
            _animationPlayer.AddInChannel(ChannelId,
                new WaitStateAction(animationState, new StateMachineSource(() => currentChip.StateMachine)));
            _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction(staticState, () => currentChip.StateMachine));
        }

        private void PutAllChipsOnDefault()
        {
            // Covers chips 1 through MaxChipsNodes inclusive, matching the 1-based node names.
            for (var i = 1; i <= Configuration.MaxChipsNodes; i++)
            {
                var chip = _miniBoard.FindById<ControlNode>(GetNodeName(i));
                _animationPlayer.AddInChannel(ChannelId, new ChangeStateAction("default", () => chip.StateMachine));
            }
        }

        /// <summary>
        /// Chip nodes are numbered from 1, so index 3 gives "chip_3".
        /// </summary>
        private string GetNodeName(int index)
        {
            return "chip_" + index;
        }
    }
}
