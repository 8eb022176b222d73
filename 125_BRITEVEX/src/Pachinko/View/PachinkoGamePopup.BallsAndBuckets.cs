/*
 * Builds the ball, basket and bucket half of the pachinko popup and exposes it to presenters
 * through the view interfaces. The constructor resolves the numbered scene nodes into
 * index-aligned arrays, so index i in each socket or bucket array refers to the same position on
 * the board. It also routes named scene events to the public C# events. Presenter calls then drive
 * the visuals by sending state names to node state machines. A few delegate fields hold the
 * classic-board variants of the deluxe zoom, green-win lines and deluxe socket state until
 * SetupHeatBoard swaps them for the heat-board variants.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Linq.Extras;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Machines.Shared.Utils;
using BRITEVEX.Pachinko.Common;
using BRITEVEX.Pachinko.Service;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.View.Presenter.Interface;

#endregion

namespace BRITEVEX.Pachinko.View
{
    public partial class PachinkoGamePopup :
        PopupV3<Unit>,
        IPachinkoGameSocketView,
        IPachinkoBallIndicationView,
        IPachinkoHitBallIndicationView,
        IPachinkoGameBucketsView,
        IPachinkoGameRewardView,
        IPachinkoPinsView,
        IPachinkoGameTutorialContainerView,
        IPachinkoGameView,
        IPachinkoSideBoardView
    {
        /// <summary>
        /// Price-socket nodes, one per bucket; the hit animation and price highlighting send their
        /// states here, and each raises BucketValueChanged with its own index.
        /// </summary>
        private readonly ControlNode[] _buckets;
        private readonly ControlNode[] _bucketIcons;

        /// <summary>
        /// Per-bucket prize containers; they receive the color state and hold the text nodes
        /// collected into _bucketsPrizes.
        /// </summary>
        private readonly ControlNode[] _bucketsPrizesNodes;
        private readonly ControlNode[] _bucketsShimmer;

        private readonly ControlNode[] _bucketsShimmerColor;
        /// <summary>
        /// For each bucket, every prize text node found under its container; SetBucketValue writes
        /// the same formatted value into all of them.
        /// </summary>
        private readonly List<MultilineBitmapTextNode>[] _bucketsPrizes;
        /// <summary>
        /// Cancelled in Dispose when disposing is true.
        /// </summary>
        private readonly CancellationTokenSource _disposeToken;

        private readonly ControlNode[] _partsOfSocket;
        private readonly ControlNode[] _partsOfSocketColor;
        private readonly ControlNode[] _sockets;
        private readonly ControlNode[] _socketLights;
        private readonly ControlNode[] _startPointSounds;
        private readonly ControlNode[] _startPointColors;
        private readonly ControlNode[] _socketsColor;
        /// <summary>
        /// Clickable basket widgets at the top of the board, in the order of their numbered ids;
        /// the touch handler uses a basket's position here as the socket index it reports.
        /// </summary>
        private readonly WidgetNode[] _startPoints;
        /// <summary>
        /// These three delegates and the state name below start with the classic-board variants set
        /// at the end of the constructor; SetupHeatBoard replaces them, so it must run before any
        /// deluxe preview, green or yellow hit, or deluxe switch if the heat look is wanted.
        /// </summary>
        private Action _deluxeZoomInAction;
        private Action _deluxeZoomOutAction;
        private Action _greenBallWinBoardLinesAction;
        private string _deluxeSocketState;

        public PachinkoGamePopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            _disposeToken = new CancellationTokenSource();

            // Each filter raises the matching public event when the named scene event fires; the
            // lambda reads the event at that moment, so subscribers added after construction are
            // still called.
            _coinReward.EventFilters.Add(new EventFilterByEventName("CalculationStarted", () => RewardTextAnimationEnded()));
            _coinReward.EventFilters.Add(new EventFilterByEventName("AnimationsFinished", () => RewardUpdated()));
            _pachinko.EventFilters.Add(new EventFilterByEventName("ChangeBallsNumberStarted", () => BallsIndicationUpdateStart()));
            _pachinko.EventFilters.Add(new EventFilterByEventName("ChangedPinView", () => ChangePinToDeluxe()));
            _pachinko.EventFilters.Add(new EventFilterByEventName("JackpotsHidden", () => RewardPinsHidden()));
            _basketsContainer.EventFilters.Add(new EventFilterByEventName("ChangedBasketsView", () => ChangeSocketsToDeluxe()));

            // Basket widgets are found by the numbered id pattern starting at 0; the color and
            // sound arrays below are filled in that same order, so they share its indexes.
            _startPoints = _basketsContainer.GetAllChildByPattern<WidgetNode>("basket_{0}", 0).ToArray();
            _startPointColors = new ControlNode[_startPoints.Length];

            for (var i = 0; i < _startPoints.Length; i++)
            {
                _startPointColors[i] = _startPoints[i].FindById<ControlNode>("colorBasketBtn");
            }

            _startPointSounds = new ControlNode[_startPoints.Length];

            for (var i = 0; i < _startPoints.Length; i++)
            {
                _startPointSounds[i] = _startPoints[i].FindById<ControlNode>("basketWinSound");
            }

            _bucketsShimmerColor = _partsOfSockets.GetAllChildByPattern<ControlNode>("shimmerColor_{0}", 0).ToArray();
            _bucketsShimmer = _partsOfSockets.GetAllChildByPattern<ControlNode>("shimmer_{0}", 0).ToArray();
            _partsOfSocket = _partsOfSockets.GetAllChildByPattern<ControlNode>("partOfSocket_{0}", 0).ToArray();
            // One color child per socket part, in the same order as _partsOfSocket.
            _partsOfSocketColor = _partsOfSocket.Select(s => s.FindById<ControlNode>("partOfSocketColor")).ToArray();
            
            _buckets = _priceSocketsContainer.GetAllChildByPattern<ControlNode>("priceSocket_{0}", 0).ToArray();
            _sockets = _socketsContainer.GetAllChildByPattern<ControlNode>("socket_{0}", 0).ToArray();
            _socketsColor = _sockets.Select(s => s.FindById<ControlNode>("socketColor")).ToArray();
            _socketLights = _winLightSockets.GetAllChildByPattern<ControlNode>("socketsLight_{0}", 0).ToArray();
            
            _bucketsPrizesNodes = _sceneObject.GetAllChildByPattern<ControlNode>("txtPriceColor_{0}", 0).ToArray();
            // FindAllById returns a list for each bucket, because a prize node can hold several
            // text nodes that must show the same value.
            _bucketsPrizes = _bucketsPrizesNodes.Select(b => b.FindAllById<MultilineBitmapTextNode>("txtPriceSocket")).ToArray();

            _bucketIcons = _sceneObject.GetAllChildByPattern<ControlNode>("icon_{0}", 0).ToArray();

            _pachinko.EventFilters.Add(new EventFilterByEventName("PachinkoShowFinished", () => IntroFinished()));
            _basketsContainer.EventFilters.Add(new EventFilterByEventName("StartedBallsDrop", () => JackpotIntroFinished()));
            _pachinko.EventFilters.Add(new EventFilterByEventName("startSphereUpdate", () => StartSphereUpdate()));

            for (var socketIndex = 0; socketIndex < _sockets.Length; socketIndex++)
            {
                // A per-iteration copy is needed because a C# for-loop variable is shared by all
                // iterations; without it every lambda would report the final index,
                // _sockets.Length.
                var socketIndex1 = socketIndex;
                _socketsContainer.EventFilters.Add(
                    new EventFilterByEventName($"socketColorChange_{socketIndex}", () => SocketColorChanged(socketIndex1))
                );
            }

            for (var socketIndex = 0; socketIndex < _startPoints.Length; socketIndex++)
            {
                // Any basket's PutBall event raises the same SocketAnimationEnded event, with no
                // index.
                _startPoints[socketIndex].EventFilters.Add(new EventFilterByEventName("PutBall", () => SocketAnimationEnded()));
                // Baskets are labelled 1-based, so the basket at index 0 shows "1".
                _startPoints[socketIndex].FindById<BitmapTextNode>("txtBasketNumber").TextRenderer.Text =
                    (socketIndex + 1).ToString();
                _startPoints[socketIndex].TouchEvent += HandleTouch;
            }

            for (var bucketIndex = 0; bucketIndex < _buckets.Length; bucketIndex++)
            {
                // Copied for the same closure reason as socketIndex1 above.
                var bucketIndex1 = bucketIndex;
                _buckets[bucketIndex].EventFilters.Add(
                    new EventFilterByEventName("ChangedPriceValue", () => BucketValueChanged(bucketIndex1))
                );
            }

            // Default, classic-board variants; SetupHeatBoard overwrites all four.
            _deluxeZoomInAction = Pachinko_DeluxeZoomInPachinko;
            _deluxeZoomOutAction = Pachinko_DeluxeZoomOutPachinko;
            _greenBallWinBoardLinesAction = BoardLines_WinGreenLines;
            _deluxeSocketState = DeluxeClassicSocketState;
        }

        /// <summary>
        /// Sends the current deluxe socket state to every basket's view. It runs both on the
        /// scene's ChangedBasketsView event and from ChangeToDeluxe, and uses whichever classic or
        /// heat state is set at that moment.
        /// </summary>
        private void ChangeSocketsToDeluxe()
        {
            foreach (var socket in _startPoints)
            {
                socket.FindById<ControlNode>("basketView").StateMachine.SendEvent(new ParamEvent<string>(_deluxeSocketState));
            }
        }

        /// <summary>
        /// Width of the simulation bounds node's bounding rectangle, read fresh on each access.
        /// </summary>
        public float SimulationWidth => _boundsSimulation.BoundingRect.Width;

        public void AddBall(AbstractNode ball)
        {
            _ballPlace.AddChild(ball);
        }

        public void RemoveBall(AbstractNode ball)
        {
            _ballPlace.RemoveChild(ball);
        }

        public void AddTutorial(AbstractNode tutorial)
        {
            _placeTutorial.AddChild(tutorial);
        }

        /// <summary>
        /// Only the concrete TouchEvent type counts as a click; other touch event kinds are ignored
        /// and left unaccepted. The node's position in _startPoints becomes the index passed to
        /// SocketClicked. A node outside that array raises nothing, but its event is still
        /// accepted.
        /// </summary>
        private void HandleTouch(WidgetNode node, AbstractTouchEvent e)
        {
            if (e is TouchEvent)
            {
                var index = _startPoints.IndexOf(node);

                if (index != -1)
                {
                    SocketClicked(index);
                }

                e.Accept();
            }
        }

        /// <summary>
        /// The token is cancelled and Disposing is raised only when disposing is true. The touch
        /// handlers are detached in both cases, after the base class has disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                _disposeToken.Cancel();
                Disposing();
            }

            foreach (var item in _startPoints)
                item.TouchEvent -= HandleTouch;
        }

        /// <summary>
        /// Every event starts with an empty handler, so raising it needs no null check even when
        /// nobody has subscribed.
        /// </summary>
        public event Action IntroFinished = () => { };
        public event Action StartSphereUpdate = () => { };
        public event Action JackpotIntroFinished = () => { };
        public event Action<int> SocketClicked = a => { };
        public event Action SocketAnimationEnded = () => { };
        public event Action RewardUpdated = () => { };
        public event Action RewardTextAnimationEnded = () => { };
        public event Action Disposing = () => { };
        public event Action BallsIndicationUpdateStart = () => { };
        public event Action RewardPinsHidden = () => { };
        public event Action ChangePinToDeluxe = () => { };
        public event Action<int> BucketValueChanged = a => { };
        public event Action<int> SocketColorChanged = a => { };

        public void AddPin(AbstractNode node)
        {
            _pinsPlace.AddChild(node);
        }

        public void AddRewardPin(AbstractNode node)
        {
            _sidesScene.AddChild(node);
        }

        /// <summary>
        /// These four methods send a fixed basket-color state to the color node of the basket at
        /// socketIndex; an index outside _startPointColors throws.
        /// </summary>
        public void SocketShowGreen(int socketIndex)
        {
            _startPointColors[socketIndex].StateMachine.SendEvent(new ParamEvent<string>(ShowGreenBasketState));
        }

        public void SocketShowRed(int socketIndex)
        {
            _startPointColors[socketIndex].StateMachine.SendEvent(new ParamEvent<string>(ShowRedBasketState));
        }

        public void SocketHideGreen(int socketIndex)
        {
            _startPointColors[socketIndex].StateMachine.SendEvent(new ParamEvent<string>(HideGreenBasketState));
        }

        public void SocketHideRed(int socketIndex)
        {
            _startPointColors[socketIndex].StateMachine.SendEvent(new ParamEvent<string>(HideRedBasketState));
        }

        public void SocketStartDrop(int socketIndex)
        {
            _startPoints[socketIndex].StateMachine.SendEvent(new ParamEvent<string>(DownBasketState));
        }

        /// <summary>
        /// Sends the jackpot drop state to the basket and a play request to that basket's sound
        /// node, which has the same index.
        /// </summary>
        public void StartJackpotSocketAnimation(int socketIndex)
        {
            _startPoints[socketIndex].StateMachine.SendEvent(new ParamEvent<string>(DownJackpotBasketState));
            _startPointSounds[socketIndex].StateMachine.SendEvent(new ParamEvent<string>("playBasketSound"));
        }

        public void ZoomInOnField()
        {
            Pachinko_ZoomInPachinko();
        }

        /// <summary>
        /// Green and red counts go to separate labels; for example, (3, 0) shows "3" and "0".
        /// </summary>
        public void SetBallCount(int greenCount, int redCount)
        {
            _txtGreenNumber.TextRenderer.Text = greenCount.ToString();
            _txtRedNumber.TextRenderer.Text = redCount.ToString();
        }

        public void ChangeToGreen()
        {
            SideBalls_ChangeRedToGreen();
        }

        public void ChangeToRed()
        {
            SideBalls_ChangeGreenToRed();
        }

        public void SetRedBall()
        {
            SideBalls_ShowRedBalls();
        }

        public void SetGreenBall()
        {
            SideBalls_ShowGreenBalls();
        }

        public void HideGreen()
        {
            SideBalls_HideGreenBalls();
        }

        public void HideRed()
        {
            SideBalls_HideRedBalls();
        }

        /// <summary>
        /// The yellow count is written to the green label, so it replaces whatever green count that
        /// label showed.
        /// </summary>
        public void SetBallCountYellow(int ballCount)
        {
            _txtGreenNumber.TextRenderer.Text = $"{ballCount}";
        }

        public void ShowYellowBall()
        {
            SideBalls_ShowYellowBalls();
        }

        public void HideYellowBall()
        {
            SideBalls_HideYellowBalls();
        }

        public void ShowBallAddingAnimation()
        {
            SideBalls_WinYellowBalls();
        }

        public void LightBucketUp(int bucketIndex)
        {
            _socketLights[bucketIndex].StateMachine.SendEvent(new ParamEvent<string>(ShimmerYellow));
        }

        /// <summary>
        /// Red hits always use the fixed red board lines. Green and yellow hits below use
        /// _greenBallWinBoardLinesAction, which is the classic green lines or, after
        /// SetupHeatBoard, the heat yellow lines.
        /// </summary>
        public void StartBucketHitRedAnimation(int bucketIndex)
        {
            _socketLights[bucketIndex].StateMachine.SendEvent(new ParamEvent<string>(ShimmerRed));
            BoardLines_WinRedLines();
            StartBucketHitAnimation(bucketIndex);
        }

        public void StartBucketHitGreenAnimation(int bucketIndex)
        {
            _socketLights[bucketIndex].StateMachine.SendEvent(new ParamEvent<string>(ShimmerGreen));
            _greenBallWinBoardLinesAction();
            StartBucketHitAnimation(bucketIndex);
        }

        public void StartBucketHitYellowAnimation(int bucketIndex)
        {
            _socketLights[bucketIndex].StateMachine.SendEvent(new ParamEvent<string>(ShimmerYellow));
            _greenBallWinBoardLinesAction();
            StartBucketHitAnimation(bucketIndex);
        }

        /// <summary>
        /// Exactly one shimmer gets the alpha state and one price socket the win state, while all
        /// others are emptied or darkened. For example, with five buckets and bucketIndex 2, only
        /// index 2 lights and indexes 0, 1, 3 and 4 go dark. An index outside the arrays darkens
        /// every bucket.
        /// </summary>
        private void StartBucketHitAnimation(int bucketIndex)
        {
            for (var i = 0; i < _bucketsShimmer.Length; i++)
            {
                var state = i == bucketIndex ? ShimmerAlphaState : ShimmerEmptyState;
                _bucketsShimmer[i].StateMachine.SendEvent(new ParamEvent<string>(state));
            }

            for (var i = 0; i < _buckets.Length; i++)
            {
                var state = i == bucketIndex ? WinRewardState : DarkRewardState;
                _buckets[i].StateMachine.SendEvent(new ParamEvent<string>(state));
            }
        }

        public void ZoomOutField()
        {
            Pachinko_ZoomOutPachinko();
        }

        public void AnimateBucket(int bucketIndex)
        {
            _bucketIcons[bucketIndex].StateMachine.SendEvent(new ParamEvent<string>("showWinIcon"));
        }

        /// <summary>
        /// Values are applied only when the array length equals the number of buckets; on any
        /// mismatch nothing is updated, not even a partial set.
        /// </summary>
        public void SetAllBucketValues(double[] rewards)
        {
            if (_bucketsPrizes.Length == rewards.Length)
            {
                for (var index = 0; index < _bucketsPrizes.Length; index++)
                {
                    SetBucketValue(index, rewards[index]);
                }
            }
        }

        /// <summary>
        /// Every color target array must match the config length, or no bucket is recolored. Each
        /// entry is a color code mapped by GetBucketColorState.
        /// </summary>
        public void SetBucketsColor(int[] bucketsConfig)
        {
            if (bucketsConfig.Length != _socketsColor.Length ||
                bucketsConfig.Length != _bucketsShimmerColor.Length ||
                bucketsConfig.Length != _partsOfSocketColor.Length ||
                bucketsConfig.Length != _bucketsPrizesNodes.Length)
            {
                return;
            }

            for (var i = 0; i < _socketsColor.Length; i++)
            {
                SetBucketColor(i, bucketsConfig[i]);
            }
        }

        public void SetBucketColor(int index, int color)
        {
            // Only the upper bound is checked, against all four color arrays, so an index past the
            // shortest one changes no node.
            if (index < _socketsColor.Length &&
                index < _bucketsShimmerColor.Length &&
                index < _partsOfSocketColor.Length &&
                index < _bucketsPrizesNodes.Length)
            {
                _socketsColor[index].StateMachine.SendEvent(new ParamEvent<string>(GetBucketColorState(color)));
                _bucketsShimmerColor[index].StateMachine.SendEvent(new ParamEvent<string>(GetBucketColorState(color)));
                _partsOfSocketColor[index].StateMachine.SendEvent(new ParamEvent<string>(GetBucketColorState(color)));
                _bucketsPrizesNodes[index].StateMachine.SendEvent(new ParamEvent<string>(GetBucketColorState(color)));
            }
        }

        /// <summary>
        /// Codes 0 to 4 map to blue, silver, golden, red and green; any other code, such as 7 or
        /// -1, falls back to blue.
        /// </summary>
        private string GetBucketColorState(int color)
        {
            switch (color)
            {
                case 0:
                    return BucketBlue;
                case 1:
                    return BucketSilver;
                case 2:
                    return BucketGolden;
                case 3:
                    return BucketRed;
                case 4:
                    return BucketGreen;
                default:
                    return BucketBlue;
            }
        }

        /// <summary>
        /// The value is formatted once per text node through PachinkoCoinFormatter.FormatForBucket;
        /// an index at or past the bucket count is ignored.
        /// </summary>
        public void SetBucketValue(int bucketIndex, double value)
        {
            if (bucketIndex < _bucketsPrizes.Length)
            {
                _bucketsPrizes[bucketIndex].ForEach(
                  b => b.TextRenderer.Text = PachinkoCoinFormatter.FormatForBucket(value)
                );
            }
        }

        /// <summary>
        /// Each changed bucket counts up from the smallest coin value among all models to its own
        /// value. For example, with coins {10, 50, 30} and diffIndexes {1}, bucket 1 runs from 10
        /// to 50 while buckets 0 and 2 are untouched. The Contains test is per model, so a
        /// duplicated index in diffIndexes still animates that bucket only once per model.
        /// </summary>
        public Task AnimateDiffBuckets(int[] diffIndexes, PachinkoBucketModel[] bucketModels)
        {
            var zero = bucketModels.Min(b => b.Coins);

            foreach (var model in bucketModels)
            {
                if (diffIndexes.Contains(model.BucketIndex))
                {
                    // Raising the draw order draws the highlighted socket and socket part above
                    // their neighbours; each call adds another 200 on top of the current value.
                    _sockets[model.BucketIndex].DrawOrder += 200;
                    _sockets[model.BucketIndex].PostStateMachineEvent("highlight");
                    
                    _partsOfSocket[model.BucketIndex].DrawOrder += 200;
                    _partsOfSocket[model.BucketIndex].PostStateMachineEvent("highlight");
                    
                    _buckets[model.BucketIndex].PostStateMachineEvent("highlightPrice");

                    // The animator is driven by the scene's frame pulse and writes each
                    // intermediate value through SetBucketValue, with 1500 passed as the duration.
                    var coinWinAnimator = new ProgressAnimator(
                        _sceneObject.GetFramePulse(),
                        zero,
                        value =>
                        {
                            SetBucketValue(model.BucketIndex, value);
                        }
                    );
                    coinWinAnimator.Animate(model.Coins, 1500f);
                }
            }

            // The returned task is a fixed 2500 ms delay, started after all animators, and does
            // not wait on them; callers that await it get a pause longer than the 1500 passed to
            // each animator.
            return Task.Delay(TimeSpan.FromMilliseconds(2500));
        }

        public void ResetBucketIcon(int bucketIndex)
        {
            _bucketIcons[bucketIndex].StateMachine.SendEvent(new ParamEvent<string>("staticIcon"));
        }

        /// <summary>
        /// The icon is added under the bucket icon's "placeForIcons" container; nothing here
        /// removes earlier icons.
        /// </summary>
        public void SetBucketAdditional(int bucketIndex, AbstractNode icon)
        {
            _bucketIcons[bucketIndex].FindById<ContainerNode>("placeForIcons").AddChild(icon);
        }

        public void SetCoinReward(double amount)
        {
            _txtCoinReward.TextRenderer.Text = PachinkoCoinFormatter.FormatForTotalWin(amount);
        }

        public void CoinRewardTextGreen()
        {
            CoinReward_GreenReward();
        }

        public void CoinRewardTextRed()
        {
            CoinReward_RedReward();
        }

        public void ZoomInSockets()
        {
            Pachinko_ZoomInTutorial();
        }

        public void ZoomOutSockets()
        {
            Pachinko_ZoomOutTutorial();
        }

        public void ShowClickToDrop()
        {
            foreach (var socket in _startPoints)
            {
                socket.FindById<ControlNode>("basketNumber").StateMachine.SendEvent(new ParamEvent<string>("showDrop"));
            }
        }

        /// <summary>
        /// The chosen basket gets the selected-hide state and all others the plain hide; a
        /// selectedDrop that matches no index hides every basket the plain way.
        /// </summary>
        public void HideClickToDrop(int selectedDrop)
        {
            for (var i = 0; i < _startPoints.Length; i++)
            {
                var state = selectedDrop == i ? "hideSelectDrop" : "hideDrop";
                _startPoints[i].FindById<ControlNode>("basketNumber").StateMachine.SendEvent(new ParamEvent<string>(state));
            }
        }

        /// <summary>
        /// The override has an empty body, so a back-button press does nothing while this popup is
        /// shown.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        public void WinZoomIn()
        {
            Pachinko_LastZoomInPachinko();
        }

        /// <summary>
        /// The task completes when the scene reports the last zoom-out finished or when the token
        /// is cancelled; the zoom-out trigger is passed along to WaitForEvent.
        /// </summary>
        public Task WinZoomOut(CancellationToken cancellationToken)
        {
            return _pachinko.WaitForEvent("lastZoomOutPachinkoCompleted", cancellationToken, Pachinko_LastZoomOutPachinko);
        }

        /// <summary>
        /// Runs the current deluxe zoom-in delegate, classic or heat, and waits for the scene's
        /// ShowedUpsellPopup event or cancellation.
        /// </summary>
        public Task StartDeluxePreview(CancellationToken cancellationToken)
        {
            return _pachinko.WaitForEvent("ShowedUpsellPopup", cancellationToken, _deluxeZoomInAction);
        }

        public void WinJackpot()
        {
            Pachinko_WinJackpotPachinko();
        }

        // Heat Part
        public void SetupRegularBoard()
        {
            BgSounds_ShowBgSound();
        }

        /// <summary>
        /// Switches the board art, logos and background sound to the heat set and swaps the
        /// delegates and socket state to their heat variants. Later calls that use those fields
        /// pick up the heat visuals.
        /// </summary>
        public void SetupHeatBoard()
        {
            LeftBoard_RegularBoardV2();
            RightBoard_RegularBoardV2();
            BgGame_RegularBgV2();
            LogoBallinko_EmptyLogo();
            WelcomeGameLogo_HeatWelcomeLogo();
            BgSounds_ShowBgSoundV2();

            _deluxeZoomInAction = Pachinko_DeluxeZoomInPachinkoV2;
            _deluxeZoomOutAction = Pachinko_DeluxeZoomOutPachinkoV2;
            _greenBallWinBoardLinesAction = BoardLines_WinYellowLinesV2;
            _deluxeSocketState = DeluxeHeatSocketState;
        }

        /// <summary>
        /// Uses whichever deluxe zoom-out variant is set, so it pairs with the zoom-in that
        /// StartDeluxePreview played.
        /// </summary>
        public void HideDeluxePreview()
        {
            _deluxeZoomOutAction();
        }

        /// <summary>
        /// Applies the deluxe look to every board element, and the ChangePinToDeluxe call also
        /// notifies subscribers of that event.
        /// </summary>
        public void ChangeToDeluxe()
        {
            LeftBoard_DeluxeBoard();
            RightBoard_DeluxeBoard();
            BgGame_DeluxeBg();
            TopPanel_DeluxePanel();
            BottomPanel_DeluxePanel();
            LogoBallinko_DeluxeLogo();
            ChangeSocketsToDeluxe();
            BallsLeft_ShowDeluxeBallsLeft();
            RightBallNumberBg_DeluxeBallNumberBg();
            RightBallBg_DeluxeBallBg();
            LeftBallNumberBg_DeluxeBallNumberBg();
            LeftBallBg_DeluxeBallBg();
            BoardsSocket_ShowDeluxeSocketsBoards();
            SocketsSections_DeluxeSocketSections();
            RewardGame_ShowDeluxeReward();
            ChangePinToDeluxe();

            // Sockets are looked up again by the same pattern that filled _sockets, so every
            // numbered socket gets the deluxe state.
            foreach (var socket in _socketsContainer.GetAllChildByPattern<ControlNode>("socket_{0}", 0).ToArray())
            {
                socket.StateMachine.SendEvent(new ParamEvent<string>("deluxeSocket"));
            }
        }
    }
}
