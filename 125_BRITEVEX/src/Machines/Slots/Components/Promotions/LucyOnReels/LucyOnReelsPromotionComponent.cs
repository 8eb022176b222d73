/*
 * Adds a promotional scatter icon to the reel strips and plays a promo sequence on regular spins
 * where that icon lands. On each regular (non-free-spin) spin response, the component finds the
 * landed promo icons and removes their single-icon line wins from the spin total. It then reroutes
 * the stop transition so the promo sequence plays first: the lines blink, the icons animate with
 * their values, and a popup opens that can lead to a share event. When the promo wins add up to an
 * insignificant amount, an extra scatter minigame request supplies the points instead. Saved base
 * actions, the original win type and the minigame response are shared by MakeRequestEntered, the
 * built actions and ShowLucyPopup, and are reset when the popup flow ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Controllers.Infra.Events;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Scene;
using Monosyne.Ext.Utils;
using Monosyne.Graphics;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using static ReelsEngine.BaseGame.ActionPlans;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.StateMachine.States;
using ReelsEngine.BaseGame.StateMachine.Transitions.Infra;
using ReelsEngine.Lines;
using SF.Common.Model.Game;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AnimationActions;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.GameSharing.API.Model;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using MinigameEngine;
using BRITEVEX.Sharing.API.Command;
using Line = ReelsEngine.BaseGame.ReelNetAPI.Line;

namespace BRITEVEX.Machines.Slots.Components.Promotions.LucyOnReels
{
    internal class LucyOnReelsPromotionComponent : SlotComponentBase, IUIFactoryAware, IOverlayFactoryAware
    {
        /// <summary>
        /// Resource path handed to the injector together with the promo icon name.
        /// </summary>
        private static string PromotionIconObjectPath
        {
            get
            {
                return "MachinePromotions/LucyOnReels/Icons";
            }
        }

        private const string PromotionIndicatorName = "scatter_promo_indicator";
        private const string WinTextName = "win_text";
        private const string PanelShowStateName = "show";
        private const string PanelStartStateName = "start";
        private const string PanelEndStateName = "end";

        /// <summary>
        /// Delay in milliseconds: it is waited before the panel is re-shown and before the base
        /// transition, and it is subtracted from each icon animation's DurationInMilliseconds.
        /// </summary>
        private const int NoIconTwitchCorrectionInterval = 250;

        private readonly LucyOnReelsPromotionIconInjectComponent _injector;
        private readonly MachinesEventAggregator _aggregator;
        private readonly UIFactory _uiFactory;
        private readonly IOverlayFactory _loadingOverlayFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly ScatterMinigameRequestorComponent _requestor;

        /// <summary>
        /// Holds the promo series open until ShowLucyPopup finishes and sets Skip.
        /// </summary>
        private WaitAction _wait;
        private FadeNode _fade;
        private ContainerNode _holder;
        private ControlNode _panel;
        private bool _isPanelVisible;
        /// <summary>
        /// Win type of the spin before it is forced to Normal; it is reported in
        /// ScatterMinigameEndedEvent and then reset.
        /// </summary>
        private WinType _currentSpinWinType;
        /// <summary>
        /// Default reel strips captured at initialization, so the strips can be restored after each
        /// spin.
        /// </summary>
        private List<List<int>> _defaultSpinedReels;
        /// <summary>
        /// Stop and MakeRequestToStop actions saved before they are overridden, so
        /// BuildBlockSpinAction can put them back.
        /// </summary>
        private AbstractIntervalAction _baseStopAction;
        private AbstractIntervalAction _baseMakeRequestToStopAction;
        private LucyOnReelsPromotionIconInjectComponent.InjectResult _injectResult;
        /// <summary>
        /// Holds the wait-for-response series until the extra minigame request returns.
        /// </summary>
        private WaitAction _waitAction;
        private SpinMiniGameWinResponse _oldScatterResponse;
        /// <summary>
        /// True when the promo wins sum to an insignificant amount; the points then come from
        /// _oldScatterResponse.
        /// </summary>
        private bool _isOldScatterGamePromo;

        public IOverlayFactory OverlayFactory
        {
            get
            {
                return _loadingOverlayFactory;
            }
        }

        public IUIFactory UIFactory
        {
            get
            {
                return _uiFactory;
            }
        }

        public LucyOnReelsPromotionComponent(LucyOnReelsPromotionIconInjectComponent injector,
            MachinesEventAggregator aggregator,
            IOverlayFactory loadingOverlayFactory,
            UIFactory uiFactory,
            IRemoteAssetsHandler assetsHandler,
            ScatterMinigameRequestorComponent requestor)
        {
            _injector = injector;
            _aggregator = aggregator;
            _loadingOverlayFactory = loadingOverlayFactory;
            _uiFactory = uiFactory;
            _assetsHandler = assetsHandler;
            _requestor = requestor;
        }

        protected override void OnStart()
        {
            // Multi-engine setups get none of the promo behavior; OnStop and OnInitialize check
            // the same flag.
            if (!Params.IsMultiEngine)
            {
                _assetsHandler.RequestResources("lucy_on_reels_promotion_popup");
                StateMachine.MakeRequest.ParamedEntered += MakeRequestEntered;
                GameEnvironment.ReelEngine.SlotsStoped += RevertSpinedReels;
                // Free spins hide the panel at once, and the end of free spins shows it again with
                // animation after the delay.
                GameEnvironment.SlotState.StartFreeSpins += (r) => { TogglePanel(false, false); };
                GameEnvironment.SlotState.StopFreeSpins += (r) =>
                {
                    GameEnvironment.RootScene.StartAction(new SeriesAction(Act.Wait(NoIconTwitchCorrectionInterval), Act.Code(() => TogglePanel(true, true))));
                };
            }
        }

        protected override void OnStop()
        {
            if (!Params.IsMultiEngine)
            {
                StateMachine.MakeRequest.ParamedEntered -= MakeRequestEntered;
                GameEnvironment.ReelEngine.SlotsStoped -= RevertSpinedReels;
            }
        }

        protected override void OnInitialize()
        {
            if (Params.IsMultiEngine)
            {
                return;
            }

            // A null inject result turns off every promo path, because each handler checks
            // _injectResult first.
            _injectResult = _injector.Inject(LucyOnReelsPromotionConstants.LucyOnReelsPromotionIconName,
                PromotionIconObjectPath,
                null,
                true,
                true,
                true);

            if (_injectResult != null)
            {
                _fade = new FadeNode(GameEnvironment.RootScene.Game, 0.3f);
                _holder = GameEnvironment.RootScene.FindById<ContainerNode>("anim_icons_holder");

                // Each spined reel is copied into a list and converted with ToLineReel before
                // being stored as the restore target for RevertSpinedReels.
                _defaultSpinedReels = GameEnvironment.GameConfig.StaticConfig.SpinedReels.Select(s => s.ToList()).ToList().ToLineReel();

                _panel = GameEnvironment.RootScene.FindById<ControlNode>(PromotionIndicatorName);
                // The panel starts visible only when the game does not resume into pending free
                // spins.
                TogglePanel(StartGameResponse.FreeSpins.Count == 0, false);
            }
        }

        /// <summary>
        /// Maps visibility to panel states: visible and animated gives "start", visible gives
        /// "show", hidden and animated gives "end", and hidden gives "default". Calls that do not
        /// change visibility do nothing, so animations are not replayed, and a missing panel is
        /// ignored.
        /// </summary>
        private void TogglePanel(bool isVisible, bool animate)
        {
            if (_panel != null && _isPanelVisible != isVisible)
            {
                _isPanelVisible = isVisible;
                _panel.ToState(isVisible ? (animate ? PanelStartStateName : PanelShowStateName) : (animate ? PanelEndStateName : "default"));
            }
        }

        /// <summary>
        /// Runs after the reels stop and puts back the default strips swapped out by
        /// SwitchPromoSpinedReels. It is skipped during free spins.
        /// </summary>
        private void RevertSpinedReels()
        {
            if (_injectResult != null && !GameEnvironment.SlotState.IsFreespins)
            {
                GameEnvironment.IconEnumerator.SetSpinedReels(_defaultSpinedReels);
            }
        }

        /// <summary>
        /// Keeps only win lines made of exactly one icon whose index matches a promo cell. For
        /// example, with a promo at index 7, a line with IconsIndexes [7] is kept, while [7, 8] or
        /// [3] is dropped. A null list gives an empty array.
        /// </summary>
        private static Line[] GetPromoWins(List<Line> winLines,
            List<Tuple<int, Monosyne.Point>> promoCoords)
        {
            if (winLines == null)
            {
                return Core.Utils.Array<Line>.Empty;
            }

            var result = new List<Line>();
            foreach (var winLine in winLines)
            {
                if (winLine == null || winLine.IconsIndexes == null || winLine.IconsIndexes.Count != 1)
                {
                    continue;
                }

                if (promoCoords.Any(t => t.Item1 == winLine.IconsIndexes[0]))
                {
                    result.Add(winLine);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Yields at most one promo cell per reel. It looks for the first position of PromoId in
        /// the view reel and falls back to that reel's own promo icon id. Each cell is stored as a
        /// flat index (row * SlotColumns + reel) and a Point(reel, row). For example, row 2 on reel
        /// 1 with 5 columns gives index 11 and Point(1, 2).
        /// </summary>
        private List<Tuple<int, Monosyne.Point>> GetPromoCoords(SpinResponseEx response)
        {
            var result = new List<Tuple<int, Monosyne.Point>>();
            for (var reel = 0; reel < response.ViewReels.Count; reel++)
            {
                var viewReel = response.ViewReels[reel];
                var coord = viewReel.IndexOf(_injectResult.PromoId);

                if (coord < 0)
                {
                    coord = viewReel.IndexOf(_injectResult.PromoIconsPerReel[reel]);
                }

                if (coord >= 0)
                {
                    result.Add(new Tuple<int, Monosyne.Point>(coord * Params.SlotColumns + reel,
                        new Monosyne.Point(reel, coord)));
                }
            }

            return result;
        }

        /// <summary>
        /// Runs when a spin response arrives. Outside free spins, and when the injector produced
        /// promo icons, it switches the reel strips, detects the promo cells and, if any cells were
        /// found, adjusts the response and chains the promo sequence into this spin's stop flow.
        /// </summary>
        private void MakeRequestEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            if (_injectResult != null && _injectResult.PromoIconsPerReel.Length > 0 && !GameEnvironment.SlotState.IsFreespins)
            {
                _injector.SwitchPromoSpinedReels(current, _injectResult.PromoId, _injectResult.PromoIconsPerReel);
                var promoCoords = GetPromoCoords(current);
                if (promoCoords.Count > 0)
                {
                    var wins = GetPromoWins(current.WinLines, promoCoords);
                    var promoAmount = wins.Sum(l => l.WinAmount);
                    _isOldScatterGamePromo = false;
                    // An amount within 0.01 of zero counts as no promo win, so the points must be
                    // requested from the scatter minigame.
                    if (SF.Common.Utils.TypeExtensions.IsInsignificant(promoAmount, 0.01d))
                    {
                        _isOldScatterGamePromo = true;
                    }

                    // The promo amount is removed from the spin win and the win type is forced to
                    // Normal, so the base flow does not present it as a regular win.
                    current.WinAmount -= promoAmount;
                    _currentSpinWinType = current.WinType;
                    current.WinType = WinType.Normal;
                    _baseStopAction = StateMachine.Stop.EnterAction;
                    _baseMakeRequestToStopAction = StateMachine.MakeRequestToStopRegularSpin.Action;

                    // The extra request is made only for the insignificant-amount case; otherwise
                    // an empty action takes its place.
                    var waitForResponseAction = _isOldScatterGamePromo
                        ? BuildWaitForResponseAction()
                        : new EmptyIntervalAction(0);
                    StateMachine.MakeRequestToStopRegularSpin.Action = 
                        (_baseMakeRequestToStopAction) ?? new EmptyIntervalAction(0);
                    // Stop first runs the base stop action and then BuildBlockSpinAction, which
                    // restores both saved actions, so the override lasts for one spin only.
                    StateMachine.Stop.EnterAction =
                        new SeriesAction(
                            (_baseStopAction) ?? new EmptyIntervalAction(0),
                            BuildBlockSpinAction());

                    // The lazy animation runs the optional wait, the promo sequence, the delay and
                    // the transition's original action, and then puts the original action back.
                    var transition = GetTransition(current);
                    var baseTransitionAction = transition.Action;
                    transition.SetLazyAnimation(r =>
                        new SeriesAction(
                            waitForResponseAction,
                            BuildLucyAction(promoCoords, wins, _injectResult.PromoIconsPerReel),
                            Act.Wait(NoIconTwitchCorrectionInterval),
                            baseTransitionAction ?? new EmptyIntervalAction(0),
                            //bring back regular animation transitions
                            Act.Code(() => transition.Action = baseTransitionAction)));
                }
            }
        }

        /// <summary>
        /// Disables the bottom panel, starts the minigame request, and parks on _waitAction until
        /// the request's continuation stores the response and sets Skip. It then re-enables the
        /// bottom panel.
        /// </summary>
        private AbstractIntervalAction BuildWaitForResponseAction()
        {
            _waitAction = new WaitAction();
            return new SeriesAction(
                //block buttons
                new FuncIntervalAction(() => _aggregator.DisableBottomPanel.Raise(), true),
                // send additional request for points
                new FuncIntervalAction(async () =>
                {
                    _oldScatterResponse = await _requestor.DoRequest(0, ScatterWinSource.First);
                    _waitAction.Skip = true;
                }, false),
                _waitAction,
                // unblock buttons
                new FuncIntervalAction(() => _aggregator.EnableBottomPanel.Raise(), true));
        }

        /// <summary>
        /// Checks in priority order: bonus, then the start of free spins, then scatter, otherwise
        /// idle.
        /// </summary>
        private ResponseTransition<SpinResponseEx> GetTransition(SpinResponseEx current)
        {
            if (current.IsBonus)
            {
                return StateMachine.StopToBonus;
            }

            if (current.FreeSpins.IsBegin)
            {
                return StateMachine.StopToBeginFreeSpin;
            }

            if (current.IsScatter)
            {
                return StateMachine.StopToScatter;
            }

            return StateMachine.RegularSpinToIdle;
        }

        /// <summary>
        /// Disables the bottom panel and the cheat area for the promo sequence and restores the
        /// overridden state machine actions; ShowLucyPopup re-enables both areas.
        /// </summary>
        private AbstractIntervalAction BuildBlockSpinAction()
        {
            return Act.Code(() =>
            {
                _aggregator.DisableBottomPanel.Raise();
                _aggregator.DisableCheatArea.Raise();
                StateMachine.Stop.EnterAction = _baseStopAction;
                StateMachine.MakeRequestToStopRegularSpin.Action = _baseMakeRequestToStopAction;
            });
        }

        private AbstractIntervalAction BuildLucyAction(List<Tuple<int, Monosyne.Point>> coordsAndIndexes, Line[] promoWins, int[] indexes)
        {
            var lastLineIndex = Params.SlotRows - 1;
            // The panel is hidden during the promo when any promo icon sits on the bottom row.
            var needHidePanel = coordsAndIndexes.Any(c => c.Item2.Y == lastLineIndex);
            _wait = new WaitAction();
            return new SeriesAction(
                //play scatter anim on icons
                new GCFriendlyLazyAction(() =>
                {
                    var coloringLines = new List<ColoringLine>();
                    var animActions = new List<AbstractIntervalAction>();
                    var color = GameEnvironment.LineModel.GetSymbolBoundLine(0).Line.Vertices[0].Color;

                    for (var i = 0; i < coordsAndIndexes.Count; i++)
                    {
                        var tuple = coordsAndIndexes[i];
                        var iconCoordinates = tuple.Item2;
                        var currentWin = Array.Find(promoWins, l => l.IconsIndexes.Contains(tuple.Item1));
                        // A cell with no matching single-icon win line shows 0.
                        var winAmount = currentWin != null ? currentWin.WinAmount : 0;

                        // Uses the same row-major layout as GetPromoCoords, but with
                        // ReelConfig.ReelCount as the row width.
                        var key = GameEnvironment.ReelConfig.ReelCount*iconCoordinates.Y + iconCoordinates.X;
                        var nonInitedLine = GameEnvironment.LineModel.GetSymbolBoundLine(key);
                        var initedLine = new ColoringLine(color, nonInitedLine.Line);
                        nonInitedLine.Color = color;
                        coloringLines.Add(initedLine);

                        // indexes[X] is the promo icon id for that reel, which is used to find the
                        // icon node.
                        animActions.Add(BuildIconAction(iconCoordinates.X, iconCoordinates.Y, indexes[iconCoordinates.X],
                            winAmount));
                    }

                    // Optionally hides the panel, blinks the promo lines and clears them, plays
                    // the promo sound, adds the fade under the icons, runs all icon animations in
                    // parallel, and then resets the sound.
                    return new SeriesAction(
                        needHidePanel ? Act.Code(() => TogglePanel(false, true)) : (AbstractIntervalAction)new EmptyIntervalAction(0),
                        //blink lines
                        GameEnvironment.LineRenderObject.AddLinesToDraw(coloringLines),
                        GameEnvironment.LineRenderObject.Blink((float)GameEnvironment.GameConfig.RegularSpinConfig.BlinkDuration,
                            GameEnvironment.GameConfig.RegularSpinConfig.BlinkIterations),
                        GameEnvironment.LineRenderObject.ClearLines(),
                        Act.ChangeState(_injectResult.PromoSound, "play", null),
                        new FuncIntervalAction(() =>
                        {
                            _holder.AddChild(_fade);
                            _fade.DrawOrder = -1;
                        }, false),
                        new ParallelInterval(animActions),
                        Act.ChangeState(_injectResult.PromoSound, "default", null));
                }),
                new FuncIntervalAction(() => ShowLucyPopup(_isOldScatterGamePromo
                    ? _oldScatterResponse?.PossibleWins?.FirstOrDefault() ?? 0
                    : promoWins.Sum(l => l.WinAmount)), false),
                _wait);
        }

        /// <summary>
        /// Loads the popup resource and shows the popup; a Yes answer dispatches a share event and
        /// waits for its task. It then tears down the promo state and sets _wait.Skip, which lets
        /// the promo series continue.
        /// </summary>
        private async void ShowLucyPopup(double pointsWin)
        {
            if(StopToken.IsCancellationRequested) return;
            SetViewContext(GameViewContext);
            // The response is captured before any await, so later steps use this spin's response.
            var response = StateMachine.MakeRequest.CurrentResponse;
            if (await _assetsHandler.RequestAndWait("lucy_on_reels_promotion_popup", StopToken, ViewContext, OverlayFactory))
            {
                var result = await this.CreateAndShowPopup(
                    () => _uiFactory.CreateAndInitialize<LucyOnReelsPromotionPopup>().WithPointsWin(pointsWin));

                if (result.IsCompleted && result.Result == SharingPopupResult.Yes)
                {
                    if (!StopToken.IsCancellationRequested)
                    {
                        var resultSharingInfo = new MiniBonusGameSharing(pointsWin, response.ShareTokens.GetShareTokenForEvent(MiniBonusGameSharing.Event));
                        var sharingTask = new TaskCompletionSource<ShareResult>();
                        var sharingEvent = new SlotShareEvent(sharingTask, resultSharingInfo, RegistrationReminderTriggers.Sharing);
                        GameEnvironment.SlotEventDispatcher.Dispatch(sharingEvent);
                        await sharingTask.Task;
                    }
                }
            }

            if (!StopToken.IsCancellationRequested)
            {
                _holder.RemoveChild(_fade);
                GameEnvironment.ReelEngine.StopAllAnimations();

                // When a bonus or free spins follow, the panel is not re-shown here.
                if (!response.IsBonus && !response.FreeSpins.IsBegin)
                {
                    GameEnvironment.RootScene.StartAction(new SeriesAction(Act.Wait(NoIconTwitchCorrectionInterval), Act.Code(() => TogglePanel(true, true))));
                }

                Parent.DispatchDivingEvent(new WinAmountEvent(pointsWin, false));

                // For the insignificant-amount case, the scatter flag is cleared and the state
                // machine resumed, so no normal scatter flow runs.
                if (_isOldScatterGamePromo)
                {
                    StateMachine.Scatter.CurrentResponse.IsScatter = false;
                    StateMachine.Resume();
                }

                Parent.DispatchDivingEvent(new ScatterMinigameEndedEvent(0, pointsWin, _currentSpinWinType));
                _oldScatterResponse = null;
                _currentSpinWinType = WinType.Normal;
                _aggregator.EnableBottomPanel.Raise();
                _aggregator.EnableChaetArea.Raise();
                _wait.Skip = true;
            }
        }

        /// <summary>
        /// Sets the icon's win text and plays its animation, then waits for the animation length
        /// minus the delay. For example, a 1000 ms animation waits 750 ms. An empty action is
        /// returned when the icon is missing, the component is stopping, or the
        /// insignificant-amount case has no possible wins.
        /// </summary>
        private AbstractIntervalAction BuildIconAction(int reel, int line, int index, double win)
        {
            var icon = (ControlNode)GameEnvironment.IconModel.Icon(reel, index, true);
            var returnEmpty = _oldScatterResponse == null || _oldScatterResponse.PossibleWins == null || _oldScatterResponse.PossibleWins.Length == 0;
            var isOldScatterPromo = _isOldScatterGamePromo && returnEmpty;

            if (icon == null || StopToken.IsCancellationRequested || isOldScatterPromo)
            {
                return new EmptyIntervalAction(0);
            }

            var animDurationMs = ((AbstractIntervalAction)icon.Actions[string.Empty]).DurationInMilliseconds;
            var response = returnEmpty ? 0 : _oldScatterResponse.PossibleWins[0];
            // The insignificant-amount case shows the minigame's first possible win, or 0 if none;
            // otherwise the icon shows its own line win.
            var value = _isOldScatterGamePromo ? response : win;
            icon.FindById<BitmapTextNode>(WinTextName).TextLineRenderer.Text = value.ToCommaSeparatedStringWithFractional();

            return
                new SeriesAction(
                    GameEnvironment.ReelEngine.StartAnimationOnIcon(reel, line, string.Empty),
                    Act.Wait(animDurationMs - NoIconTwitchCorrectionInterval));
        }
    }
}
