/*
 * Drives the main machine screen. It finds its scene nodes by id, hosts three reel views, shows
 * the spins, coins and gems balances, and plays the progress bar, multiplier, win-line and
 * coin-particle animations, either by posting state-machine events or by building sequences that
 * PlayAnimation runs. Input from the spin, info and close buttons, the space key and the back
 * button is turned into the four public events, subject to the spin lock, a long-tap flag and a
 * flag that blocks closing during multiplier animations. Win-line sound state is kept per
 * spins-left text, so SetSpinsBalance must run before win lines are animated, and WinLinesCount
 * should hold the number of lines about to play. InitializeReels must run before any method that
 * loops over the reel views, and OnInitialize builds the tables that the coin-animation start
 * methods read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using SF.Common.View.Sprite;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.View;
using BRITEVEX.FeatureMachineCommon.Common.View.SpriteFrameSheetsHelpers;
using BRITEVEX.FeatureMachineCommon.Common.View.SpriteFrameSheetsHelpers.Builders;
using BRITEVEX.FeatureMachineCommon.Common.View.Utils;
using BRITEVEX.TrophyMachine.Game.Model;
using BRITEVEX.TrophyMachine.Reel.View;
using Monosyne.Ext;
using Monosyne.Input;
using Monosyne.Sprite;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;

namespace BRITEVEX.TrophyMachine.Game.View
{
    /// <summary>
    /// View for the machine screen that implements the game, animation, pay-line and balance view
    /// contracts at once. Callers reach the same instance through whichever interface they hold.
    /// </summary>
    [SceneResource("TrophyMachine/MainScreen/sceneTrophyMachine@.object")]
    public class TrophyMachineGameView : MachineAnimationPopupViewBase, ITrophyMachineGameView, ITrophyMachineAnimationView,
        ITrophyMachinePayLinesAnimationView, ITrophyMachineBalanceView
    {
        #region Constants & Fields

        /// <summary>
        /// Win texts longer than this many characters go to the long message panel instead of the
        /// short one.
        /// </summary>
        private const int ShortTextFieldMaxLength = 12;
        /// <summary>
        /// Duration passed to MoveProgressBar when the multiplier bar fills forward.
        /// </summary>
        private const int ProgressBarAnimationStepDuration = 250;
        /// <summary>
        /// Time scale that freezes frame animation on the root node, the five win lines, the win
        /// panel and the win status node.
        /// </summary>
        private const float StopTimeScale = 0.0f;
        private const float PlayTimeScale = 1.0f;
        private const string Win_Event = "win";
        private const string LineHolderPattern = "win_line_{0}";
        /// <summary>
        /// Formats the multiplier label: a value of 4 gives "X4".
        /// </summary>
        private const string MultiplierStartCharacter = "X{0}";
        /// <summary>
        /// Passed to Task.Delay, so it is in milliseconds: the pause after a cancelled pay-line
        /// animation before the lines are reset.
        /// </summary>
        private const int DelayBeforeHiddingLines = 200;
        private const string DefaultState = "default";
        private const string LineSoundsHolder = "LineSounds";

        /// <summary>
        /// Icon holders for the short and long win messages. They are created once, attached in
        /// OnInitialize and disposed in OnDeinitialize.
        /// </summary>
        private readonly SpriteFrameSheetReferenceNode _winItemImageShort;
        private readonly SpriteFrameSheetReferenceNode _winItemImageLong;

        /// <summary>
        /// The three reel placeholder containers, in the same order as the reel views they receive
        /// in InitializeReels.
        /// </summary>
        private ContainerNode[] _reelHolders;
        private TrophyMachineReelView[] _reelViews;
        /// <summary>
        /// Set by a long touch on the spin button, so that the click which follows it does not also
        /// count as a normal spin.
        /// </summary>
        private bool _isLongTap;
        /// <summary>
        /// While true, CloseBtnOnClicked ignores the close button and the back button.
        /// </summary>
        private bool _isMultiplierAnimationVisible;
        private bool _spinButtonLocked;
        private bool _soundsPlayed;
        /// <summary>
        /// Number of win-line sounds still to play for the current spin. PlayWinLinesSounds
        /// decrements it, and the spin's sounds are marked as played once it reaches zero or below.
        /// </summary>
        private int _winLinesAnimationPlayedCount;
        /// <summary>
        /// Alternates between 1 and 2 to choose which of the winSound1 and winSound2 nodes plays
        /// the next line sound.
        /// </summary>
        private int _winLineSoundIndex = 1;
        /// <summary>
        /// Keyed by the spins-left text shown on the button. True means all line sounds for that
        /// spin have already played, so replays of its lines stay silent.
        /// </summary>
        private Dictionary<string, bool> _soundPlayedForCurrentSpin;
        /// <summary>
        /// Last value passed to SetSpinsBalance, used as the key into the sound dictionary. It
        /// stays null until SetSpinsBalance is first called.
        /// </summary>
        private string _currentSpin;
        private int _progressBarMaxValue;

        #endregion

        #region Scene Nodes

        /// <summary>
        /// Scene nodes bound by id in InitializeComponents. They are public fields, and each one
        /// must exist in the scene resource or later calls on it will fail.
        /// </summary>
        public ControlNode _trophyMachine;
        public ControlNode _mainSceneContainer;
        public ControlNode _winSound1;
        public ControlNode _winSound2;
        public ControlNode _winSoundAll;
        public ControlNode _winPanel;
        public ControlNode _winGeneralStatus;
        public ControlNode _winStatus;
        public ControlNode _neon;
        public ContainerNode _pH_0;
        public ContainerNode _pH_1;
        public ContainerNode _pH_2;
        public ContainerNode _lines_holder;
        public ContainerNode _coinsContainer;
        public ControlNode _gemsIndication;
        public ControlNode _multiplierBar;
        public ButtonNode _spinBtn;
        public ButtonNode _closeBtn;
        public ButtonNode _infoBtn;
        public ControlNode _coinParticles;
        public ControlNode _coinParticlesAutoSpeed;
        public MultilineBitmapTextNode _realValue;
        public ControlNode _bgMusic;
        public ContainerNode _winGeneralMsg;
        public ContainerNode _winShortTxtMsg;
        public ContainerNode _winLongTxtMsg;
        public ControlNode _win_line_1;
        public ControlNode _win_line_2;
        public ControlNode _win_line_3;
        public ControlNode _win_line_4;
        public ControlNode _win_line_5;
        public BitmapTextNode _coinsTxt;
        public ControlNode _coinsAnimation;
        public ContainerNode _gemsObject;
        public ProgressBarNode _progressBar;
        public BitmapTextNode _multiplierCounterTxt;
        public BitmapTextNode _multiplierValueTxt;
        public BitmapTextNode _spinLeftCon;
        public BitmapTextNode _txtGemsBalance;
        public TextLayoutElementNode _winShortTxtMsgprizeValueCon;
        public TextLayoutElementNode _winLongTxtMsgprizeValueCon;
        public ContainerNode _winShortTxtMsgprizeIconPH;
        public ContainerNode _winLongTxtMsgprizeIconPH;
        public BitmapTextNode _winShortTxtMsgprizeValueConnumPrizeValue;
        public BitmapTextNode _winLongTxtMsgprizeValueConnumPrizeValue;

        #endregion

        #region Properties

        /// <summary>
        /// Exposes the count of remaining line sounds. Set it to the number of lines before
        /// AnimateWinLine so that PlayWinLinesSounds knows which line is the last.
        /// </summary>
        public int WinLinesCount
        {
            get => _winLinesAnimationPlayedCount;
            set => _winLinesAnimationPlayedCount = value;
        }

        #endregion

        #region Events

        /// <summary>
        /// Each event starts with an empty delegate, so it can be raised without a null check even
        /// when nobody subscribes.
        /// </summary>
        public event System.Action SpinButtonClicked = delegate { };
        public event System.Action SpinButtonLongTap = delegate { };
        public event System.Action InfoButtonClicked = delegate { };
        public event System.Action CloseButtonClicked = delegate { };

        #endregion

        public TrophyMachineGameView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Icon nodes are built from the scene's game instance here but are attached to the
            // message panels only in OnInitialize.
            _winItemImageShort = new SpriteFrameSheetReferenceNode(_sceneObject.Game);
            _winItemImageLong = new SpriteFrameSheetReferenceNode(_sceneObject.Game);
            // The array stores the current values of the three placeholder fields, so
            // InitializeComponents must already have assigned them. Otherwise InitializeReels
            // would add children to null.
            _reelHolders = new[] { _pH_0, _pH_1, _pH_2 };
            _soundPlayedForCurrentSpin = new Dictionary<string, bool>();
        }

        /// <summary>
        /// Records the maximum for later counter text, then runs a one-step animation that resets
        /// the bar to the range 0 to max. As an async void method it returns to the caller before
        /// that animation finishes.
        /// </summary>
        public async void InitializeProgressBar(int progressBarMaxValue)
        {
            _progressBarMaxValue = progressBarMaxValue;
            var builder = CreateSeriesAnimationBuilder();
            builder
                    .Group.Series()
                    .ProgressBar.InitProgressBar(_progressBar.Id, 0f, progressBarMaxValue)
                .Group.End();
            await PlayAnimation(builder.Build(), CancellationToken.None);
        }

        /// <summary>
        /// Changes the bar range only when the maximum differs. For example, a change from 5 to 10
        /// with a count of 3 resets the value to 0 because 3 is below 10, while a count of 12 would
        /// keep the current value.
        /// </summary>
        public void UpdateProgressBarMax(int progressBarMaxValue, int multiplierCountValue)
        {
            if (_progressBarMaxValue != progressBarMaxValue)
            {
                _progressBarMaxValue = progressBarMaxValue;
                if (multiplierCountValue < progressBarMaxValue)
                {
                    _progressBar.Numeric.Value = 0f;
                }
                _progressBar.Numeric.Max = progressBarMaxValue;
            }
        }

        /// <summary>
        /// Locking blocks the spin button's own events. It also makes long taps and the space key
        /// ignored, because those handlers check this flag.
        /// </summary>
        public bool SpinButtonLocked
        {
            get => _spinButtonLocked;
            set
            {
                _spinButtonLocked = value;
                _spinBtn.BlockEvents = _spinButtonLocked;
            }
        }

        /// <summary>
        /// Builds a new list from the reel array on every read, so the caller's list does not track
        /// later InitializeReels calls.
        /// </summary>
        public IReadOnlyList<ITrophyMachineReelView> ReelViews =>
            _reelViews.Select(x => (ITrophyMachineReelView)x).ToList();

        /// <summary>
        /// Adds a "not played" sound entry the first time a spin text is seen. Returning to a text
        /// seen before keeps its existing flag.
        /// </summary>
        public void SetSpinsBalance(string value)
        {
            _currentSpin = value;
            if (!_soundPlayedForCurrentSpin.ContainsKey(_currentSpin))
            {
                _soundPlayedForCurrentSpin.Add(_currentSpin, false);
            }

            _spinLeftCon.TextRenderer.Text = _currentSpin;
        }
        
        public void SetCoinsBalance(string balance)
        {
            _coinsTxt.TextRenderer.Text = balance;
        }
        
        /// <summary>
        /// Writes the gems text only when it changes, which avoids needless text updates.
        /// </summary>
        public void SetGemsBalance(string balance)
        {
            if (!balance.Equals(_txtGemsBalance.TextRenderer.Text))
            {
                _txtGemsBalance.TextRenderer.Text = balance;
            }
        }
        
        /// <summary>
        /// The counter text is updated first: value 3 with max 5 shows "3/5". If the bar already
        /// shows 3 or more, it jumps straight to 3 with no animation. Otherwise it animates from
        /// the current value up to 3.
        /// </summary>
        public async Task SetMultiplierProgress(int value)
        {
            _multiplierCounterTxt.TextRenderer.Text = $"{value}/{_progressBarMaxValue}";

            if (_progressBar.Numeric.Value >= value)
            {
                _progressBar.Numeric.Value = value;
                return;
            }

            var builder = CreateSeriesAnimationBuilder();
            builder
                    .Group.Series()
                    .ProgressBar.MoveProgressBar(_progressBar.Id, _progressBar.Numeric.Value, value, ProgressBarAnimationStepDuration)
                    .Group.End();
            await PlayAnimation(builder.Build(), CancellationToken.None);
        }
        
        /// <summary>
        /// Freezing affects the root node, the win lines, the panel and the status node, and each
        /// reel view is paused as well.
        /// </summary>
        public void PauseAnimations()
        {
            _trophyMachine.FramePulse.TimeScale = StopTimeScale;
            SetTimeScale(StopTimeScale);
            foreach (var trophyMachineReelView in _reelViews)
            {
                trophyMachineReelView.PauseAnimation();
            }
        }

        /// <summary>
        /// Restores only the node time scales. The reels stay paused until ResumeReelAnimations is
        /// called, so callers need both to fully resume.
        /// </summary>
        public void ResumeAnimations()
        {
            _trophyMachine.FramePulse.TimeScale = PlayTimeScale;
            SetTimeScale(PlayTimeScale);
        }

        public void ResumeReelAnimations()
        {
            foreach (var trophyMachineReelView in _reelViews)
            {
                trophyMachineReelView.ResumeAnimation();
            }
        }

        public async Task AnimateMultiplierStart(int multiplierCountValue, CancellationToken token)
        {
            // While this flag is set, the close button is ignored so the screen cannot close
            // mid-animation. It is cleared when the animation ends, whether it completes or
            // throws.
            _isMultiplierAnimationVisible = true;
            try
            {
                // The progress bar finishes filling before the transition starts, so the bar is
                // full when the multiplier intro plays.
                await SetMultiplierProgress(multiplierCountValue);
                var builder = CreateParallelAnimationBuilder();
                
                var tasks = new List<Task>();
                // Both nodes are forced back to default first, so the wait on
                // "defaultToMultiplierStart" starts from a known state even if an earlier
                // transition was left part-way.
                builder.State.ChangeState("mainSceneContainer", DefaultState, false);
                builder.State.ChangeState("multiplierBar", DefaultState, false);
                builder.State.WaitState("mainSceneContainer", "defaultToMultiplierStart");
                builder.State.WaitState("multiplierBar", "defaultToMultiplierStart");
                // The parallel builder runs the main container and multiplier bar transitions
                // together. The single task in the list completes when both have finished.
                tasks.Add(PlayAnimation(builder.Build(), token));
                await Task.WhenAll(tasks);
            }
            finally
            {
                _isMultiplierAnimationVisible = false;
            }
        }
        
        /// <summary>
        /// Skips the transition if the main container's first active state is already default. The
        /// First() call throws if the state machine reports no active state.
        /// </summary>
        public async Task AnimateMultiplierToDefault(CancellationToken token)
        {
            if (_mainSceneContainer.StateMachine.GetActiveStates().First().Id.Equals(DefaultState))
            {
                return;
            }
            var builder = CreateParallelAnimationBuilder();
            var tasks = new List<Task>();
            builder.State.WaitState("mainSceneContainer", "multiplierToDefault");
            builder.State.WaitState("multiplierBar", "multiplierToDefault");
            tasks.Add(PlayAnimation(builder.Build(), token));
            await Task.WhenAll(tasks);
        }

        public async Task AnimateMultiplierStop(int multiplicationValue, CancellationToken token)
        {
            // Uses the same close guard as AnimateMultiplierStart, and clears it in finally as
            // well.
            _isMultiplierAnimationVisible = true;
            try
            {
                var builder = CreateParallelAnimationBuilder();

                var tasks = new List<Task>();
                // Both the bar label and the RealValue text show the multiplier, for example "X3",
                // before the stop transition reveals them.
                _multiplierValueTxt.TextRenderer.Text = string.Format(MultiplierStartCharacter, multiplicationValue);
                _realValue.TextRenderer.Text = string.Format(MultiplierStartCharacter, multiplicationValue);
                builder.State.WaitState("mainSceneContainer", "defaultToMultiplierStop");
                builder.State.WaitState("multiplierBar", "defaultToMultiplierStop");
                tasks.Add(PlayAnimation(builder.Build(), token));
                await Task.WhenAll(tasks);
            }
            finally
            {
                _isMultiplierAnimationVisible = false;
            }
        }

        /// <summary>
        /// Shows the models one after another. For each one it fills the message panel, plays the
        /// matching win status state together with the reel animations, waits for all of them, then
        /// clears the panel. Cancellation is checked before each model, so a model that has already
        /// started runs to the end of its own tasks.
        /// </summary>
        public async Task AnimateWinLine(List<WinLineIconTextModel> models, bool multiplierSpin, CancellationToken token)
        {
            var builder = CreateParallelAnimationBuilder();
            var tasks = new List<Task>();
            foreach (var model in models)
            {
                if (token.IsCancellationRequested)
                {
                    break;
                }

                tasks.Clear();
                // Returns "Short" or "Long", so the status state becomes for example "playShort"
                // or "multiplierLong", which match the WinStatus_ event names.
                var type = SetPayBoxImageAndText(model);
                // Resetting the status to default before each wait lets the same state play again
                // for the next model.
                builder.State.ChangeState(_winStatus.Id, DefaultState, false);
                builder.State.WaitState(_winStatus.Id, string.Format(multiplierSpin ? "multiplier{0}" : "play{0}", type));
                PlayWinLinesSounds(builder, model);

                // Uses three fixed indexes, so InitializeReels must have supplied at least three
                // reel views.
                tasks.Add(_reelViews[0].Animate(model, token));
                tasks.Add(_reelViews[1].Animate(model, token));
                tasks.Add(_reelViews[2].Animate(model, token));
                tasks.Add(PlayAnimation(builder.Build(), token));

                await Task.WhenAll(tasks);
                ResetWinLineState();
            }
        }
        
        /// <summary>
        /// Decides which reels may play the wild sound and alternates the line sound between the
        /// two sound nodes. Once the last line of a spin has played, it marks that spin's sounds as
        /// played. The lookup throws if SetSpinsBalance has never been called, because a null key
        /// is not allowed in a Dictionary.
        /// </summary>
        private void PlayWinLinesSounds(IAnimationBuilder builder, WinLineIconTextModel model)
        {
            _soundPlayedForCurrentSpin.TryGetValue(_currentSpin, out var alreadyPlayed);
            if (alreadyPlayed)
            {
                // Sounds already played for this spin text, so every reel is silenced and no line
                // sound is queued.
                foreach (var reelView in _reelViews)
                {
                    reelView.PlayWildWithSound = false;
                }

                return;
            }

            // we do not care if we play 5 sounds or 1 sound, if multiple lines - still  "same sound"
            bool isSoundPlayed = false;
            foreach (var reelView in _reelViews)
            {
                // Each reel is allowed the wild sound until a reel with a wild icon is found, and
                // that reel keeps the sound. Example: no wild on reel 0 and wilds on reels 1 and 2
                // gives true, true, false.
                reelView.PlayWildWithSound = !isSoundPlayed;
                if (reelView.HasWildIcon(model))
                {
                    isSoundPlayed = true;
                }
            }

            // Stops the node that played last, then plays the other one: starting at 1 it stops
            // winSound1 and plays winSound2, and the next line stops winSound2 and plays
            // winSound1.
            builder.Sound.StopSound($"winSound{_winLineSoundIndex}");
            _winLineSoundIndex = _winLineSoundIndex == 1 ? 2 : 1;
            builder.Sound.PlaySound($"winSound{_winLineSoundIndex}", false);
            
            // Example: with WinLinesCount set to 3, the third call brings the count to 0 and marks
            // the spin as played, so later replays of its lines skip sounds.
            _winLinesAnimationPlayedCount--;
            if (_soundPlayedForCurrentSpin.ContainsKey(_currentSpin) && !alreadyPlayed)
            {
                _soundPlayedForCurrentSpin[_currentSpin] = _winLinesAnimationPlayedCount <= 0;
            }
        }

        /// <summary>
        /// Lights the neon and every listed pay line at once, and plays the combined sound unless
        /// the spin's sounds are already marked as played. A null or empty list, or a token that is
        /// already cancelled, returns before any state is changed.
        /// </summary>
        public async Task PlayGeneralWinLines(List<int> lineIds, CancellationToken token)
        {
            var builder = CreateParallelAnimationBuilder();
            if (token.IsCancellationRequested || lineIds == null || !lineIds.Any())
            {
                return;
            }

            _soundPlayedForCurrentSpin.TryGetValue(_currentSpin, out var alreadyPlayed);
            if (!alreadyPlayed)
            {
                builder.Sound.PlaySound("winSoundAll", false);
            }
            
            // Each node is reset to default before waiting on its win state, so a line that is
            // still lit from an earlier call plays its effect again.
            builder.State.ChangeState("Neon", DefaultState, false);
            builder.State.WaitState("Neon", "NeonWin");
            foreach (var lineId in lineIds)
            {
                var lineHolder = string.Format(LineHolderPattern, lineId);
                builder.State.ChangeState(lineHolder, DefaultState, false);
                builder.State.WaitState(lineHolder, Win_Event);
            }

            await PlayAnimation(builder.Build(), token);
            // The lines are put back to default only when the token was cancelled, after a short
            // pause that uses an uncancellable token so the pause itself always runs.
            if (token.IsCancellationRequested)
            {
                await Task.Delay(DelayBeforeHiddingLines, CancellationToken.None);
                ResetPayLinesState();
            }
        }

        private void ResetPayLinesState()
        {
            Win_line_1_Default();
            Win_line_2_Default();
            Win_line_3_Default();
            Win_line_4_Default();
            Win_line_5_Default();
        }

        /// <summary>
        /// Chooses the panel by text length: "1,000,000,000" has 13 characters, which is more than
        /// 12, so it goes to the long panel. Only the chosen panel's icon and text are set, and the
        /// other keeps what ResetWinLineState left.
        /// </summary>
        private string SetPayBoxImageAndText(WinLineIconTextModel model)
        {
            if (model.WinValue.Length > ShortTextFieldMaxLength)
            {
                _winItemImageLong.SetSpriteFrameSheet(model.IconDto);
                _winLongTxtMsgprizeValueConnumPrizeValue.TextRenderer.Text = model.WinValue;
                return "Long";
            }

            _winItemImageShort.SetSpriteFrameSheet(model.IconDto);
            _winShortTxtMsgprizeValueConnumPrizeValue.TextRenderer.Text = model.WinValue;
            return "Short";
        }

        /// <summary>
        /// Sets the status back to default and clears both panels' icons and texts, so no value
        /// from the previous line shows on the next one.
        /// </summary>
        public void ResetWinLineState()
        {
            WinStatus_Default();
            _winItemImageLong.SetSpriteFrameSheet(null);
            _winLongTxtMsgprizeValueConnumPrizeValue.TextRenderer.Text = string.Empty;
            _winItemImageShort.SetSpriteFrameSheet(null);
            _winShortTxtMsgprizeValueConnumPrizeValue.TextRenderer.Text = string.Empty;
        }

        public void InitializeReels(TrophyMachineReelView[] reelViews)
        {
            // The array is copied, so later changes to the caller's array do not affect this view.
            // The count must equal the three holders or an exception is thrown.
            _reelViews = reelViews.ToArray();
            if (reelViews.Length != _reelHolders.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(reelViews), "reelViews count should equal _reelHolders count");
            }

            for (var i = 0; i < reelViews.Length; i++)
            {
                var reelView = reelViews[i];
                // Reel i goes into placeholder i, so the order of the array sets the on-screen
                // order.
                _reelHolders[i].AddChild(reelView);
            }
        }

        /// <summary>
        /// Disabled is cleared for ready and stop and set only for disable. Any other value leaves
        /// the button unchanged.
        /// </summary>
        public void SetSpinButtonState(TrophyMachineSpinButtonState spinButtonState)
        {
            switch (spinButtonState)
            {
                case TrophyMachineSpinButtonState.ReadyForSpin:
                    _spinBtn.Disabled = false;
                    SpinBtn_Up();
                    break;
                case TrophyMachineSpinButtonState.Stop:
                    _spinBtn.Disabled = false;
                    SpinBtn_Stop();
                    break;
                case TrophyMachineSpinButtonState.Disable:
                    _spinBtn.Disabled = true;
                    SpinBtn_Disabled();
                    break;
            }
        }

        /// <summary>
        /// Subscribes to input and attaches the win icons to their placeholders. It also builds the
        /// coin-animation tables, which must exist before either coin start method is called.
        /// </summary>
        protected override void OnInitialize()
        {
            _spinBtn.Clicked += SpinBtnOnClicked;
            _spinBtn.TouchEvent += SpinBtnTouchEvent;
            _infoBtn.Clicked += InfoBtnOnClicked;
            _closeBtn.Clicked += CloseBtnOnClicked;
            Game.Platform.Keyboard.KeyDown += KeyboardOnKeyDown;

            _winLongTxtMsgprizeIconPH.AddChild(_winItemImageLong);
            _winShortTxtMsgprizeIconPH.AddChild(_winItemImageShort);
            InitializeMachineAnimations();
        }

        /// <summary>
        /// Undoes every subscription made in OnInitialize and disposes the two icon nodes.
        /// </summary>
        protected override void OnDeinitialize()
        {
            _spinBtn.Clicked -= SpinBtnOnClicked;
            _spinBtn.TouchEvent -= SpinBtnTouchEvent;
            _infoBtn.Clicked -= InfoBtnOnClicked;
            _closeBtn.Clicked -= CloseBtnOnClicked;
            Game.Platform.Keyboard.KeyDown -= KeyboardOnKeyDown;

            _winLongTxtMsgprizeIconPH.RemoveChild(_winItemImageLong, Monosyne.Components.ComponentRemoveMode.Dispose);
            _winShortTxtMsgprizeIconPH.RemoveChild(_winItemImageShort, Monosyne.Components.ComponentRemoveMode.Dispose);

            foreach (var reelHolder in _reelHolders)
            {
                // Reel views are only detached, not disposed, so their owner keeps control of
                // them. The loop runs backwards so that removing a child does not shift the
                // indexes still to visit.
                for (var i = reelHolder.Children.Count - 1; i >= 0; i--)
                {
                    reelHolder.RemoveChild(reelHolder.Children[i], Monosyne.Components.ComponentRemoveMode.Detach);
                }
            }
            _reelHolders = null;
        }

        /// <summary>
        /// Restores the multiplier look directly, without a transition, only when the counter has
        /// reached the limit. For example, a limit of 5, a counter of 5 and a random multiplier of
        /// 3 show "X3" and post "multiplier".
        /// </summary>
        public void SetBackground(int multiSpinLimit, int multiplierCounterValue, int randomMultiplier)
        {
            if (multiSpinLimit == multiplierCounterValue)
            {
                _multiplierValueTxt.TextRenderer.Text = string.Format(MultiplierStartCharacter, randomMultiplier);
                MainSceneContainer_Multiplier();
            }
        }

        /// <summary>
        /// The back button follows the same path as the close button, including the guard during
        /// multiplier animations.
        /// </summary>
        protected override void OnBackButton()
        {
            CloseBtnOnClicked();
        }

        #region MainMenuBtnsCallbacks

        /// <summary>
        /// A click that ends a long tap is ignored. Otherwise every reel is allowed the wild sound
        /// again before the spin is requested.
        /// </summary>
        private void SpinBtnOnClicked()
        {
            if (_isLongTap)
            {
                return;
            }

            _soundsPlayed = false;
            foreach (var trophyMachineReelView in _reelViews)
            {
                trophyMachineReelView.PlayWildWithSound = true;
            }

            SpinButtonClicked();
        }
        
        private void SpinBtnTouchEvent(WidgetNode node, AbstractTouchEvent touch)
        {
            // A long touch counts only when the spin is not locked. A plain touch or an up event
            // clears the flag, so the next normal click counts again.
            if (touch is LongTouchEvent && !_spinButtonLocked)
            {
                _isLongTap = true;
                SpinButtonLongTap();
            }
            else if (touch is TouchEvent || touch is UpEvent)
            {
                _isLongTap = false;
            }
        }

        private void InfoBtnOnClicked()
        {
            InfoButtonClicked();
        }

        private void CloseBtnOnClicked()
        {
            if (!_isMultiplierAnimationVisible)
            {
                CloseButtonClicked();
            }
        }

        /// <summary>
        /// The space key requests a spin directly when the spin is not locked. It skips the
        /// long-tap check and the reset of the reels' wild-sound flags that a button click
        /// performs.
        /// </summary>
        private void KeyboardOnKeyDown(KeyEvent keyEvent)
        {
            if (keyEvent.KeyCode == Keys.Space && !_spinButtonLocked)
            {
                SpinButtonClicked();
            }
        }

        #endregion

        /// <summary>
        /// These are the nodes that pausing and resuming affect. The root node's scale is set
        /// separately by the callers.
        /// </summary>
        private void SetTimeScale(float timeScale)
        {
            _win_line_1.FramePulse.TimeScale = timeScale;
            _win_line_2.FramePulse.TimeScale = timeScale;
            _win_line_3.FramePulse.TimeScale = timeScale;
            _win_line_4.FramePulse.TimeScale = timeScale;
            _win_line_5.FramePulse.TimeScale = timeScale;
            _winPanel.FramePulse.TimeScale = timeScale;
            _winStatus.FramePulse.TimeScale = timeScale;
        }

        /// <summary>
        /// Each method from here to BgMusic_NoSounds posts one fixed event name to one node's state
        /// machine. The names must match events defined in the scene resource.
        /// </summary>
        public void MainSceneContainer_Default()
        {
            _mainSceneContainer.PostStateMachineEvent(DefaultState);
        }

        public void MainSceneContainer_DefaultToMultiplierStart()
        {
            _mainSceneContainer.PostStateMachineEvent("defaultToMultiplierStart");
        }

        public void MainSceneContainer_DefaultToMultiplierLoop()
        {
            _mainSceneContainer.PostStateMachineEvent("defaultToMultiplierLoop");
        }

        public void MainSceneContainer_DefaultToMultiplierStop()
        {
            _mainSceneContainer.PostStateMachineEvent("defaultToMultiplierStop");
        }

        public void MainSceneContainer_Multiplier()
        {
            _mainSceneContainer.PostStateMachineEvent("multiplier");
        }

        public void MainSceneContainer_MultiplierToDefault()
        {
            _mainSceneContainer.PostStateMachineEvent("multiplierToDefault");
        }

        public void WinPanel_Off()
        {
            _winPanel.PostStateMachineEvent("off");
        }

        public void WinPanel_Play()
        {
            _winPanel.PostStateMachineEvent("play");
        }

        public void WinGeneralStatus_Default()
        {
            _winGeneralStatus.PostStateMachineEvent(DefaultState);
        }

        public void WinGeneralStatus_Play()
        {
            _winGeneralStatus.PostStateMachineEvent("play");
        }

        public void WinGeneralStatus_MultiplierPlay()
        {
            _winGeneralStatus.PostStateMachineEvent("multiplierPlay");
        }

        public void WinStatus_Default()
        {
            _winStatus.PostStateMachineEvent(DefaultState);
        }

        public void WinStatus_PlayShort()
        {
            _winStatus.PostStateMachineEvent("playShort");
        }

        public void WinStatus_MultiplierShort()
        {
            _winStatus.PostStateMachineEvent("multiplierShort");
        }

        public void WinStatus_PlayLong()
        {
            _winStatus.PostStateMachineEvent("playLong");
        }

        public void WinStatus_MultiplierLong()
        {
            _winStatus.PostStateMachineEvent("multiplierLong");
        }

        public void Neon_Default()
        {
            _neon.PostStateMachineEvent(DefaultState);
        }

        public void Neon_NeonWin()
        {
            _neon.PostStateMachineEvent("NeonWin");
        }

        public void Win_line_1_Default()
        {
            _win_line_1.PostStateMachineEvent(DefaultState);
        }

        public void Win_line_1_Win()
        {
            _win_line_1.PostStateMachineEvent(Win_Event);
        }

        public void Win_line_2_Default()
        {
            _win_line_2.PostStateMachineEvent(DefaultState);
        }

        public void Win_line_2_Win()
        {
            _win_line_2.PostStateMachineEvent(Win_Event);
        }

        public void Win_line_3_Default()
        {
            _win_line_3.PostStateMachineEvent(DefaultState);
        }

        public void Win_line_3_Win()
        {
            _win_line_3.PostStateMachineEvent(Win_Event);
        }

        public void Win_line_4_Default()
        {
            _win_line_4.PostStateMachineEvent(DefaultState);
        }

        public void Win_line_4_Win()
        {
            _win_line_4.PostStateMachineEvent(Win_Event);
        }

        public void Win_line_5_Default()
        {
            _win_line_5.PostStateMachineEvent(DefaultState);
        }

        public void Win_line_5_Win()
        {
            _win_line_5.PostStateMachineEvent(Win_Event);
        }

        public void CoinsAnimation_CoinsAnimationHide()
        {
            _coinsAnimation.PostStateMachineEvent("CoinsAnimationHide");
        }

        public void CoinsAnimation_CoinsAnimationShow()
        {
            _coinsAnimation.PostStateMachineEvent("CoinsAnimationShow");
        }

        public void GemsIndication_Show()
        {
            _gemsIndication.PostStateMachineEvent("show");
        }

        public void GemsIndication_Hide()
        {
            _gemsIndication.PostStateMachineEvent("hide");
        }

        public void MultiplierBar_Default()
        {
            _multiplierBar.PostStateMachineEvent(DefaultState);
        }

        public void MultiplierBar_DefaultToMultiplierStart()
        {
            _multiplierBar.PostStateMachineEvent("defaultToMultiplierStart");
        }

        public void MultiplierBar_DefaultToMultiplierLoop()
        {
            _multiplierBar.PostStateMachineEvent("defaultToMultiplierLoop");
        }

        public void MultiplierBar_DefaultToMultiplierStop()
        {
            _multiplierBar.PostStateMachineEvent("defaultToMultiplierStop");
        }

        public void MultiplierBar_Multiplier()
        {
            _multiplierBar.PostStateMachineEvent("multiplier");
        }

        public void MultiplierBar_MultiplierToDefault()
        {
            _multiplierBar.PostStateMachineEvent("multiplierToDefault");
        }

        public void SpinBtn_NoSoundHover()
        {
            _spinBtn.PostStateMachineEvent("noSoundHover");
        }

        public void SpinBtn_YesSoundHover()
        {
            _spinBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void SpinBtn_Up()
        {
            _spinBtn.PostStateMachineEvent("up");
        }

        public void SpinBtn_Stop()
        {
            _spinBtn.PostStateMachineEvent("stop");
        }

        public void SpinBtn_Disabled()
        {
            _spinBtn.PostStateMachineEvent("disabled");
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        public void InfoBtn_NoSoundHover()
        {
            _infoBtn.PostStateMachineEvent("noSoundHover");
        }

        public void InfoBtn_YesSoundHover()
        {
            _infoBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void InfoBtn_Up()
        {
            _infoBtn.PostStateMachineEvent("up");
        }

        public void CoinParticles_Off()
        {
            _coinParticles.PostStateMachineEvent("off");
        }

        public void CoinParticles_SmallWinFadeIn()
        {
            _coinParticles.PostStateMachineEvent("smallWinFadeIn");
        }

        public void CoinParticles_SmallWinFadeOut()
        {
            _coinParticles.PostStateMachineEvent("smallWinFadeOut");
        }

        public void CoinParticles_MediumWinFadeIn()
        {
            _coinParticles.PostStateMachineEvent("mediumWinFadeIn");
        }

        public void CoinParticles_MediumWinFadeOut()
        {
            _coinParticles.PostStateMachineEvent("mediumWinFadeOut");
        }

        public void CoinParticles_BigWinFadeIn()
        {
            _coinParticles.PostStateMachineEvent("bigWinFadeIn");
        }

        public void CoinParticles_BigWinFadeOut()
        {
            _coinParticles.PostStateMachineEvent("bigWinFadeOut");
        }

        public void CoinParticles_HugeWinFadeIn()
        {
            _coinParticles.PostStateMachineEvent("hugeWinFadeIn");
        }

        public void CoinParticles_HugeWinFadeOut()
        {
            _coinParticles.PostStateMachineEvent("hugeWinFadeOut");
        }

        public void CoinParticlesAutoSpeed_Off()
        {
            _coinParticlesAutoSpeed.PostStateMachineEvent("off");
        }

        public void CoinParticlesAutoSpeed_SmallWinFadeIn()
        {
            _coinParticlesAutoSpeed.PostStateMachineEvent("smallWinFadeIn");
        }

        public void CoinParticlesAutoSpeed_SmallWinFadeOut()
        {
            _coinParticlesAutoSpeed.PostStateMachineEvent("smallWinFadeOut");
        }

        public void CoinParticlesAutoSpeed_MediumWinFadeIn()
        {
            _coinParticlesAutoSpeed.PostStateMachineEvent("mediumWinFadeIn");
        }

        public void CoinParticlesAutoSpeed_MediumWinFadeOut()
        {
            _coinParticlesAutoSpeed.PostStateMachineEvent("mediumWinFadeOut");
        }

        public void CoinParticlesAutoSpeed_BigWinFadeIn()
        {
            _coinParticlesAutoSpeed.PostStateMachineEvent("bigWinFadeIn");
        }

        public void CoinParticlesAutoSpeed_BigWinFadeOut()
        {
            _coinParticlesAutoSpeed.PostStateMachineEvent("bigWinFadeOut");
        }

        public void CoinParticlesAutoSpeed_HugeWinFadeIn()
        {
            _coinParticlesAutoSpeed.PostStateMachineEvent("hugeWinFadeIn");
        }

        public void CoinParticlesAutoSpeed_HugeWinFadeOut()
        {
            _coinParticlesAutoSpeed.PostStateMachineEvent("hugeWinFadeOut");
        }

        public void BgMusic_Default()
        {
            _bgMusic.PostStateMachineEvent(DefaultState);
        }

        public void BgMusic_NoSounds()
        {
            _bgMusic.PostStateMachineEvent("noSounds");
        }

        /// <summary>
        /// Nodes are looked up in nesting order, so each parent, such as _mainSceneContainer or
        /// _winStatus, is found before its children. The short and long panels each contain nodes
        /// with the same ids, which is why the panel node is searched first. The base version runs
        /// last, after all fields are bound.
        /// </summary>
        protected override void InitializeComponents()
        {
            _trophyMachine = _sceneObject.FindById<ControlNode>("TrophyMachine");
            _mainSceneContainer = _trophyMachine.FindById<ControlNode>("mainSceneContainer");
            _winSound1 = _trophyMachine.FindById<ControlNode>("winSound1");
            _winSound2 = _trophyMachine.FindById<ControlNode>("winSound2");
            _winSoundAll = _trophyMachine.FindById<ControlNode>("winSoundAll");
            _winPanel = _mainSceneContainer.FindById<ControlNode>("winPanel");
            _winGeneralStatus = _mainSceneContainer.FindById<ControlNode>("winGeneralStatus");
            _winStatus = _mainSceneContainer.FindById<ControlNode>("winStatus");
            _neon = _mainSceneContainer.FindById<ControlNode>("Neon");
            _pH_0 = _mainSceneContainer.FindById<ContainerNode>("pH_0");
            _pH_1 = _mainSceneContainer.FindById<ContainerNode>("pH_1");
            _pH_2 = _mainSceneContainer.FindById<ContainerNode>("pH_2");
            _lines_holder = _mainSceneContainer.FindById<ContainerNode>("lines_holder");
            _coinsContainer = _mainSceneContainer.FindById<ContainerNode>("CoinsContainer");
            _gemsIndication = _mainSceneContainer.FindById<ControlNode>("gemsIndication");
            _multiplierBar = _mainSceneContainer.FindById<ControlNode>("multiplierBar");
            _spinBtn = _mainSceneContainer.FindById<ButtonNode>("spinBtn");
            _closeBtn = _mainSceneContainer.FindById<ButtonNode>("closeBtn");
            _infoBtn = _mainSceneContainer.FindById<ButtonNode>("infoBtn");
            _coinParticles = _mainSceneContainer.FindById<ControlNode>("coinParticles");
            _coinParticlesAutoSpeed = _mainSceneContainer.FindById<ControlNode>("coinParticlesAutoSpeed");
            _realValue = _mainSceneContainer.FindById<MultilineBitmapTextNode>("RealValue");
            _bgMusic = _mainSceneContainer.FindById<ControlNode>("BgMusic");
            _winGeneralMsg = _winGeneralStatus.FindById<ContainerNode>("winGeneralMsg");
            _winShortTxtMsg = _winStatus.FindById<ContainerNode>("winShortTxtMsg");
            _winLongTxtMsg = _winStatus.FindById<ContainerNode>("winLongTxtMsg");
            _win_line_1 = _lines_holder.FindById<ControlNode>("win_line_1");
            _win_line_2 = _lines_holder.FindById<ControlNode>("win_line_2");
            _win_line_3 = _lines_holder.FindById<ControlNode>("win_line_3");
            _win_line_4 = _lines_holder.FindById<ControlNode>("win_line_4");
            _win_line_5 = _lines_holder.FindById<ControlNode>("win_line_5");
            _coinsTxt = _coinsContainer.FindById<BitmapTextNode>("CoinsTxt");
            _coinsAnimation = _coinsContainer.FindById<ControlNode>("CoinsAnimation");
            _gemsObject = _gemsIndication.FindById<ContainerNode>("gemsObject");
            _progressBar = _multiplierBar.FindById<ProgressBarNode>("ProgressBar");
            _multiplierCounterTxt = _multiplierBar.FindById<BitmapTextNode>("MultiplierCounterTxt");
            _multiplierValueTxt = _multiplierBar.FindById<BitmapTextNode>("MultiplierValueTxt");
            _spinLeftCon = _spinBtn.FindById<BitmapTextNode>("spinLeftCon");
            _txtGemsBalance = _gemsObject.FindById<BitmapTextNode>("txtGemsBalance");
            _winShortTxtMsgprizeValueCon = _winShortTxtMsg.FindById<TextLayoutElementNode>("prizeValueCon");
            _winLongTxtMsgprizeValueCon = _winLongTxtMsg.FindById<TextLayoutElementNode>("prizeValueCon");
            _winShortTxtMsgprizeIconPH = _winShortTxtMsg.FindById<ContainerNode>("prizeIconPH");
            _winLongTxtMsgprizeIconPH = _winLongTxtMsg.FindById<ContainerNode>("prizeIconPH");
            _winShortTxtMsgprizeValueConnumPrizeValue = _winShortTxtMsgprizeValueCon.FindById<BitmapTextNode>("numPrizeValue");
            _winLongTxtMsgprizeValueConnumPrizeValue = _winLongTxtMsgprizeValueCon.FindById<BitmapTextNode>("numPrizeValue");
            base.InitializeComponents();
        }
        
        /// <summary>
        /// These tables map each coin-animation level to a start and stop pair. They are built in
        /// InitializeMachineAnimations, and until then both start methods would fail on a null
        /// table.
        /// </summary>
        private Dictionary<CoinsAnimation, ActionPair> _coinsAnimationActions;
        private Dictionary<CoinsAnimation, ActionPair> _coinsAnimationActionsAutoSpin;

        /// <summary>
        /// The pair started last, so StopCoinsAnimation knows which fade-out to post.
        /// </summary>
        private ActionPair _currentCoinsAnimation;

        /// <summary>
        /// An unknown level clears the current pair and starts nothing. Starting a new level
        /// replaces the current pair without stopping the old one, so call StopCoinsAnimation first
        /// if the running effect should fade out.
        /// </summary>
        public void StartCoinsAnimation(CoinsAnimation animation)
        {
            if (!_coinsAnimationActions.TryGetValue(animation, out var action))
            {
                _currentCoinsAnimation = null;
                return;
            }

            _currentCoinsAnimation = action;
            _currentCoinsAnimation.Start();
        }

        /// <summary>
        /// Works the same way as StartCoinsAnimation but uses the auto-speed particle node, so the
        /// two share the same current-animation slot.
        /// </summary>
        public void StartAutoSpinCoinsAnimation(CoinsAnimation animation)
        {
            if (!_coinsAnimationActionsAutoSpin.TryGetValue(animation, out var action))
            {
                _currentCoinsAnimation = null;
                return;
            }

            _currentCoinsAnimation = action;
            _currentCoinsAnimation.Start();
        }

        /// <summary>
        /// Does nothing when no pair is current, so calling it twice or before any start is
        /// harmless.
        /// </summary>
        public void StopCoinsAnimation()
        {
            if (_currentCoinsAnimation != null)
            {
                _currentCoinsAnimation.Stop();
                _currentCoinsAnimation = null;
            }
        }
        
        public void ResetAnimations()
        {
        }
        
        /// <summary>
        /// Holds the start and stop callbacks for one coin-animation level.
        /// </summary>
        private class ActionPair
        {
            public Action Start { get; }
            public Action Stop { get; }

            public ActionPair(Action start, Action stop)
            {
                Start = start;
                Stop = stop;
            }
        }

        private void InitializeMachineAnimations()
        {
            // The level names and particle states do not line up one to one: SmallSingle uses the
            // small states, Small uses the medium states, and None posts "off" both to start and
            // to stop.
            _coinsAnimationActions = new Dictionary<CoinsAnimation, ActionPair>
            {
                { CoinsAnimation.None, new ActionPair(CoinParticles_Off, CoinParticles_Off) },
                { CoinsAnimation.SmallSingle, new ActionPair(CoinParticles_SmallWinFadeIn, CoinParticles_SmallWinFadeOut) },
                { CoinsAnimation.Small, new ActionPair(CoinParticles_MediumWinFadeIn, CoinParticles_MediumWinFadeOut) },
                { CoinsAnimation.Big, new ActionPair(CoinParticles_BigWinFadeIn, CoinParticles_BigWinFadeOut) },
                { CoinsAnimation.Huge, new ActionPair(CoinParticles_HugeWinFadeIn, CoinParticles_HugeWinFadeOut) }
            };
            _coinsAnimationActionsAutoSpin = new Dictionary<CoinsAnimation, ActionPair>
            {
                { CoinsAnimation.None, new ActionPair(CoinParticlesAutoSpeed_Off, CoinParticlesAutoSpeed_Off) },
                { CoinsAnimation.SmallSingle, new ActionPair(CoinParticlesAutoSpeed_SmallWinFadeIn, CoinParticlesAutoSpeed_SmallWinFadeOut) },
                { CoinsAnimation.Small, new ActionPair(CoinParticlesAutoSpeed_MediumWinFadeIn, CoinParticlesAutoSpeed_MediumWinFadeOut) },
                { CoinsAnimation.Big, new ActionPair(CoinParticlesAutoSpeed_BigWinFadeIn, CoinParticlesAutoSpeed_BigWinFadeOut) },
                { CoinsAnimation.Huge, new ActionPair(CoinParticlesAutoSpeed_HugeWinFadeIn, CoinParticlesAutoSpeed_HugeWinFadeOut) }
            };
        }
    }
}
