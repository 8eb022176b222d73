/*
 * Runs a pick-one-of-three scatter minigame over the reels. When the scatter state is being
 * entered, the pick icons are moved over the scatter symbols on the response's visible reels. Once
 * it is entered, the panel is shown, the reel scatter symbols are hidden and the icons are
 * animated. A tap sends the pick to the server, plays the win animation on the chosen icon and
 * lose animations revealing the other values. It then credits coins or adds free spins to the
 * current response before restarting the state machine with it. Afterwards the icons, panel and
 * buttons are reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Controllers.Bus;
using Core.Controllers.Infra.Events;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine.BaseGame.StateMachine;
using SF.Common.Logging;
using SF.Common.Model.Game;
using SF.Common.Screen;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.GameSharing.API.Model;
using BRITEVEX.Machines.Controllers;
using BRITEVEX.Machines.Controllers.Contexts;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Infrastructure;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Interfaces;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.SlotState;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.Machines.SlotEngine;
using XLog;

namespace BRITEVEX.Machines.Slots.Components
{
    [Obsolete("use PickerMiniGameComponentBase instead")]
    public class ScatterMinigameComponent : SlotComponentBase, IFeatureCore
    {
        private const string SCATTER_OBJECT_NAME = "scatter_{0}";
        /// <summary>
        /// Number of pick icons looked up in the scatter panel. It also caps how many scatter
        /// symbols get an icon placed over them.
        /// </summary>
        private const int SCATTER_COUNT = 3;

        private readonly IBottomPanelTotalWinSettable _bottomPanelComponent;
        private readonly ScatterMinigameRequestorComponent _scatterMinigameRequestor;
        /// <summary>
        /// One entry is added per pick index, keeping a null icon or button in place when it is
        /// missing. This way list positions match the index sent to the server and the index into
        /// _scatterWins.
        /// </summary>
        private readonly List<Tuple<ControlNode, ButtonNode>> _scatterIconsWithButtons = new List<Tuple<ControlNode, ButtonNode>>(SCATTER_COUNT);

        /// <summary>
        /// When true, the pick is sent with a selected win source and the result is shown as coins;
        /// when false it becomes extra free spins. InitData overwrites the constructor's value.
        /// </summary>
        private bool _isWinCoins;
        private int _scatterIconIndex;
        private ControlNode _scatterPanel;
        /// <summary>
        /// Cleared when the scatter state is being entered and set by StartScatterMiniGameActions,
        /// so the panel setup runs once per scatter entry even if that method is also called from
        /// outside.
        /// </summary>
        private bool _isInitialized;

        private ScatterMinigameSound _minigameSounds;
        /// <summary>
        /// Animation lengths are read from the first node that plays win or lose, then cached; 0
        /// means not yet read.
        /// </summary>
        protected int _loseAnimationDuration;
        protected int _winAnimationDuration;
        /// <summary>
        /// Win value per pick index. It is filled during the win animation and read afterwards by
        /// the lose animation and the result step.
        /// </summary>
        protected double[] _scatterWins;

        /// <summary>
        /// Arrives with SlotStateInitEvent. Until then icon positions can't be computed and
        /// SetScatterButtonsPosition returns early.
        /// </summary>
        private PositionOnReelsDto _positionOnReelsDto;

        private readonly ScreenSettings _screenSettings;

        private bool _customScatter;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ScatterMinigameComponent));

        public bool IsScatterMiniGame => StateMachine.MakeRequest.CurrentResponse.IsScatter;

        /// <summary>
        /// On 4:3 screens reel coordinates are divided by this, so a local X of 180 places the icon
        /// at 200.
        /// </summary>
        private const float SlotScaleFactor4X3Landscape = 0.9f;

        public ScatterMinigameComponent(ScatterMinigameRequestorComponent scatterMinigameRequestor, IBottomPanelTotalWinSettable bottomPanelComponent, ScreenSettings screenSettings)
            : this(scatterMinigameRequestor, bottomPanelComponent, false, screenSettings)
        {
        }

        protected ScatterMinigameComponent(ScatterMinigameRequestorComponent scatterMinigameRequestor, IBottomPanelTotalWinSettable bottomPanelComponent, bool isWinCoins, ScreenSettings screenSettings)
        {
            _scatterMinigameRequestor = scatterMinigameRequestor;
            _bottomPanelComponent = bottomPanelComponent;
            _isWinCoins = isWinCoins;
            _screenSettings = screenSettings;
        }

        protected override void OnInitialize()
        {
            _minigameSounds = new ScatterMinigameSound(GameEnvironment.Sounds);

            _scatterIconIndex = GetScatterIconIndex();
            _scatterPanel = GameEnvironment.RootScene.FindById<ControlNode>("scatter");

            for (var i = 0; i < SCATTER_COUNT; i++)
            {
                var scatterIcon = _scatterPanel.FindById<ControlNode>($"scatter_{i}");
                if (scatterIcon == null)
                {
                    Log.Info(LogCategory.Machine, "Scatter object is absent in assets");
                }

                var button = scatterIcon?.Children.OfType<ButtonNode>().FirstOrDefault();
                if (button != null)
                {
                    // Copying the loop variable gives each handler its own pick index. Without it,
                    // all handlers would share the single for variable and report its final value.
                    var index = i;
                    button.TouchEvent += (obj, e) => e.FilterEvent<UpEvent>(() => OnButtonTouchUp(obj, index));
                }
                else
                {
                    Log.Info(LogCategory.Machine, "Scatter button is absent in assets");
                }

                _scatterIconsWithButtons.Add(new Tuple<ControlNode, ButtonNode>(scatterIcon, button));
            }

            SetViewContext(GameViewContext);

            base.OnInitialize();
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is SlotStateInitEvent slotStateInitEvent)
            {
                _positionOnReelsDto = slotStateInitEvent.PositionOnReelsDto;
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// Virtual. By default the first configured scatter icon id is the symbol the icons are
        /// placed over and hidden.
        /// </summary>
        protected virtual int GetScatterIconIndex()
        {
            return Params.ScatterIcons.First();
        }

        /// <summary>
        /// Runs after every pick: restores the reel scatter symbols, hides the panel and returns
        /// icons and buttons to their initial states.
        /// </summary>
        private void ScatterExited()
        {
            ShowScatterIcons();
            HideScatterPanel();
            ResetScatterStates();
        }

        protected override void OnStart()
        {
            StateMachine.Scatter.ParamedEntering += ScatterParamedEntering;
            StateMachine.Scatter.ParamedEntered += ScatterParamedEntered;
        }

        protected override void OnStop()
        {
            StateMachine.Scatter.ParamedEntering -= ScatterParamedEntering;
            StateMachine.Scatter.ParamedEntered -= ScatterParamedEntered;
        }

        private void ScatterParamedEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            if (!_isInitialized)
            {
                StartScatterMiniGameActions();
            }
        }

        /// <summary>
        /// Resets the guard so the next ScatterParamedEntered call sets the panel up again, and
        /// positions the icons from the incoming response.
        /// </summary>
        private void ScatterParamedEntering(SpinResponseEx current, SpinResponseEx previous)
        {
            _isInitialized = false;

            SetScatterButtonsPosition(current);
        }

        private void SetScatterButtonsPosition(SpinResponseEx current)
        {
            // Scatters are matched to icon slots in reel order, column by column, then row by row.
            // Scatter symbols beyond SCATTER_COUNT are not placed.
            var scatterCounter = 0;

            var viewReels = current.ViewReels;
            if (viewReels == null)
            {
                Log.Info(LogCategory.Machine, "View reels are null, possible mistake while multisession");
                return;
            }

            if (_positionOnReelsDto == null)
            {
                Log.Info(LogCategory.Machine, "Can't reach position on reels");
                return;
            }

            for (var i = 0; i < viewReels.Count; i++)
            {
                for (var j = 0; j < viewReels[i].Count; j++)
                {
                    if (viewReels[i][j] == _scatterIconIndex && scatterCounter < _scatterIconsWithButtons.Count)
                    {
                        // Positions are taken from reels engine 0 for column i, row j.
                        var coord = _positionOnReelsDto.GetPositionOnReelsEngineDto(0).GetLocalPositionOnReels(i, j);

                        if (_scatterIconsWithButtons[scatterCounter].Item1 != null)
                        {
                            // Aspect ratios are compared within a small tolerance rather than with
                            // exact float equality.
                            if (Math.Abs(_screenSettings.ScreenRatio.Ratio - AspectRatio.Aspect4X3.Ratio) < 0.00001f)
                            {
                                _scatterIconsWithButtons[scatterCounter].Item1.TransformModel.Position = new Vector2D(coord.X / SlotScaleFactor4X3Landscape, coord.Y / SlotScaleFactor4X3Landscape);
                            }
                            else
                            {
                                _scatterIconsWithButtons[scatterCounter].Item1.TransformModel.Position = coord;
                            }
                        }
                        else
                        {
                            Log.Info(LogCategory.Machine, "Tried to set position of null object");
                        }
                        
                        // The counter advances even when the icon is null, so the next scatter
                        // still goes to the next pick index.
                        scatterCounter++;
                    }
                }
            }
        }

        /// <summary>
        /// Buttons are disabled first, so further taps can't send another request until
        /// ResetScatterStates re-enables them at the end.
        /// </summary>
        private async void OnButtonTouchUp(ControlNode obj, int selectedIndex)
        {
            DisableScatterButtons();

            if (_minigameSounds.ScatterClick != null)
            {
                _minigameSounds.ScatterClick.Play();
            }

            // Coin mode passes the picked index as the win source; free-spin mode passes null.
            var response = await _scatterMinigameRequestor.DoRequest(selectedIndex, _isWinCoins ? ScatterWinSource.Selected(selectedIndex) : null, SpinCheat.NotDefined);
            if (response != null)
            {
                // The win animation fills _scatterWins, so it must finish before the lose
                // animation reveals the other values.
                await StartWinAnimation(response, obj, selectedIndex);
                await StartLoseAnimantion(selectedIndex);

                if (_minigameSounds.ScatterBackground != null)
                {
                    _minigameSounds.ScatterBackground.Play();
                }

                var currentResponse = StateMachine.MakeRequest.CurrentResponse;
                var scatterWin = _scatterWins[selectedIndex];

                if (_isWinCoins)
                {
                    // Coin mode waits for the result popup and any sharing before the state
                    // machine restarts.
                    await ShowScatterResult(scatterWin);
                }
                else
                {
                    // The int cast truncates the value, so a win of 7.0 adds 7 free spins to the
                    // response the state machine restarts with.
                    currentResponse.FreeSpins.Count += (int)scatterWin;
                }

                // IsScatter is cleared so IsScatterMiniGame reads false for this response before
                // it is passed to DoStart.
                currentResponse.IsScatter = false;
                StateMachine.DoStart(currentResponse);
            }
            else
            {
                // With no response, the state machine resumes without any win being applied.
                StateMachine.Resume();
            }

            // Reached in both branches, after the awaited steps are done.
            ScatterExited();
        }

        private void ShowScatterPanel()
        {
            if (_scatterPanel != null)
            {
                _scatterPanel.PostStateMachineEvent("show");
            }

            if (_minigameSounds.ScatterWelcome != null)
            {
                _minigameSounds.ScatterWelcome.Play();
            }
        }

        private void HideScatterPanel()
        {
            if (_scatterPanel != null)
            {
                _scatterPanel.PostStateMachineEvent("default");
            }
        }

        /// <summary>
        /// Public entry point. The guard makes repeated calls within one scatter entry do nothing.
        /// </summary>
        public void StartScatterMiniGameActions()
        {
            if (_isInitialized)
            {
                return;
            }

            _isInitialized = true;

            ShowScatterPanel();
            HideScatterIcons();

            if (_minigameSounds.ScatterBackground != null)
            {
                _minigameSounds.ScatterBackground.Play();
            }

            foreach (var icon in _scatterIconsWithButtons)
            {
                icon.Item1?.PostStateMachineEvent("anim_0");
            }
        }

        private void HideScatterIcons()
        {
            GameEnvironment.ReelEngine.SetIconVisibility(_scatterIconIndex, false);
        }

        private void ShowScatterIcons()
        {
            GameEnvironment.ReelEngine.SetIconVisibility(_scatterIconIndex, true);
        }

        /// <summary>
        /// The win state is posted without awaiting it. The returned task is a timer on the reel
        /// scene's frame pulse for the cached duration.
        /// </summary>
        private Task StartWinAnimation(SpinMiniGameWinResponse response, ControlNode button, int selectedIndex)
        {
            SetScatterWins(response);

            SetScoreText(button, _scatterWins[selectedIndex]);

            if (_minigameSounds.ScatterWin != null)
            {
                _minigameSounds.ScatterWin.Play();
            }

            if (_winAnimationDuration == 0)
            {
                _winAnimationDuration = (int)button.FindStateDuration("win");
            }

            button.PostStateMachineEventAsync("win");

            return GameTimer.Wait(_winAnimationDuration, Scenes.ReelScene.GetFramePulse());
        }

        /// <summary>
        /// Virtual. Custom mode builds the values from each scatter feature's free spins; otherwise
        /// the response's possible wins are used as they are. Either way the array is indexed by
        /// pick index.
        /// </summary>
        protected virtual void SetScatterWins(SpinMiniGameWinResponse response)
        {
            if (!_customScatter)
            {
                _scatterWins = response.PossibleWins;
            }
            else
            {
                _scatterWins = new double[response.ScatterFeatures.Length];

                for (var i = 0; i < _scatterWins.Length; i++)
                {
                    _scatterWins[i] = response.ScatterFeatures[i].FreeSpins;
                }
            }
        }

        /// <summary>
        /// Reveals the value on every button except the picked one and skips null buttons. If no
        /// such button exists, the cached duration is left unchanged, possibly 0.
        /// </summary>
        private Task StartLoseAnimantion(int selectedIndex)
        {
            if (_scatterIconsWithButtons.Any())
            {
                for (var i = 0; i < _scatterIconsWithButtons.Count; i++)
                {
                    if (i != selectedIndex && _scatterIconsWithButtons[i].Item2 != null)
                    {
                        if (_loseAnimationDuration == 0)
                        {
                            _loseAnimationDuration = (int)_scatterIconsWithButtons[i].Item2.FindStateDuration("lose");
                        }

                        SetScoreText(_scatterIconsWithButtons[i].Item2, _scatterWins[i]);

                        _scatterIconsWithButtons[i].Item2.PostStateMachineEvent("lose");
                    }
                }
            }

            return GameTimer.Wait(_loseAnimationDuration, Scenes.ReelScene.GetFramePulse());
        }

        /// <summary>
        /// Writes the formatted value into every BitmapTextNode with id score under the node.
        /// </summary>
        private void SetScoreText(ControlNode obj, double score)
        {
            var bitmaps = obj.FindAllById<BitmapTextNode>("score");
            foreach (var bitmap in bitmaps)
            {
                bitmap.TextLineRenderer.Text = score.ToCommaSeparatedStringWithFractional();
            }
        }

        /// <summary>
        /// Returns every icon to default and every button to up and enabled, undoing
        /// DisableScatterButtons.
        /// </summary>
        private void ResetScatterStates()
        {
            foreach (var icon in _scatterIconsWithButtons)
            {
                icon.Item1?.PostStateMachineEvent("default");
                if (icon.Item2 != null)
                {
                    icon.Item2.PostStateMachineEvent("up");
                    icon.Item2.Disabled = false;
                }
            }
        }

        private void DisableScatterButtons()
        {
            foreach (var icon in _scatterIconsWithButtons)
            {
                if (icon.Item2 != null)
                {
                    icon.Item2.Disabled = true;
                }
            }
        }

        /// <summary>
        /// Acts only when the popup result is completed. A WinAmountEvent is dispatched from the
        /// parent, and the bottom panel total becomes the minigame win plus the spin's WinAmount,
        /// so 500 plus 1200 shows 1700. Choosing share dispatches a share event and waits until its
        /// handler completes the task source.
        /// </summary>
        private async Task ShowScatterResult(double totalWin)
        {
            var res = await ShowScatterPopup(totalWin);
            if (res.IsCompleted)
            {
                Parent.DispatchDivingEvent(new WinAmountEvent(totalWin));
                var response = StateMachine.MakeRequest.CurrentResponse;
                _bottomPanelComponent.SetTotalWin(totalWin + response.WinAmount);

                if (res.Result == SharingPopupResult.Share)
                {
                    var model = new MiniBonusGameSharing(totalWin, response.ShareTokens.GetShareTokenForEvent(MiniBonusGameSharing.Event));
                    var taskCompletionSource = new TaskCompletionSource<BRITEVEX.Sharing.API.Command.ShareResult>();
                    var shareEvent = new BRITEVEX.GameSharing.API.Model.SlotShareEvent(taskCompletionSource, model, BRITEVEX.RegistrationReminders.API.Model.RegistrationReminderTriggers.DoubleMiniBonus);
                    GameEnvironment.SlotEventDispatcher.Dispatch(shareEvent);

                    await taskCompletionSource.Task;
                }
            }
        }

        /// <summary>
        /// Virtual popup hook. The default finishes at once with Close, so the totals are set but
        /// nothing is shared.
        /// </summary>
        protected virtual Task<OperationResult<SharingPopupResult>> ShowScatterPopup(double totalWin)
        {
            return Task.FromResult(new OperationResult<SharingPopupResult>(SharingPopupResult.Close));
        }

        /// <summary>
        /// Does nothing when data holds at most one entry. Otherwise a missing key counts as false,
        /// so the constructor's isWinCoins is replaced by false when IsWinCoins is absent.
        /// </summary>
        public void InitData(Dictionary<string, object> data)
        {
            if (data.Count <= 1)
                return;

            _customScatter = data.ContainsKey("CustomScatter") && Convert.ToBoolean(data["CustomScatter"]);
            _isWinCoins = data.ContainsKey("IsWinCoins") && Convert.ToBoolean(data["IsWinCoins"]);
        }
    }
}
