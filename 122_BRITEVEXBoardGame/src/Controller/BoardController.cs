/*
 * Drives a board-game popup whose concrete views, sounds, pawn and server calls come from a
 * subclass through the abstract members. OnInitialize builds the view tree, and OnStart loads the
 * board info behind an overlay. SetupMiniGame then builds the background, pawn animation and event
 * wiring before the popup is shown. Each tap on the move button asks the subclass for a moves
 * result, plays the wheel and pawn animations, grants board prizes and either finishes the board
 * or refreshes the controls. A countdown polled on every frame pulse shows a game-over popup when
 * the stored expiry time is reached.
 */
using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using XLog;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Scene;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.UI.Controls;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.API.Model.Reward;
using BRITEVEX.BoardGame.Builder;
using BRITEVEX.BoardGame.Settings;
using BRITEVEX.BoardGame.View;
using BRITEVEX.BoardGame.View.Interface;
using BRITEVEX.BoardGame.View.Model;
using BRITEVEX.EventBusExtensions.Commands;
using Core;
using Core.Utils;

namespace BRITEVEX.BoardGame.Controller
{
    public abstract class BoardController : UIControllerWithResultBase<BoardControllerResult>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BoardController));

        /// <summary>
        /// Exposed to subclasses so they can build child controllers and send commands; the
        /// remaining injected builders are used only during SetupMiniGame.
        /// </summary>
        protected readonly IControllerFactory _controllerFactory;
        protected readonly GenericCommandProxy _cmdProxy;
        private readonly BoardSettings _settings;
        private readonly Game _game;
        private readonly BoardBackgroundNodeBuilder _backgroundNodeBuilder;
        private readonly IPawnMoveAnimationBuilder _animationBuilder;

        /// <summary>
        /// Assigned in FillPopupWithBoardGameInfo and read later for the stage number, user
        /// position, moves count and board name, so it must be loaded before any move runs.
        /// </summary>
        protected BoardGameModel _gameInfo;

        protected BoardSounds _sounds;
        protected BoardTopPanel _topPanel;
        protected FadeNode _fadeNode;
        protected BoardPopup _popup;
        private BoardMovementControl _movementControl;
        private BoardOutOfMovementsControl _outOfMovementsControl;
        private PawnMoveAnimation _pawnAnimation;
        /// <summary>
        /// Drives which control is visible: a positive count shows the movement control, and zero
        /// or less shows the out-of-movements control.
        /// </summary>
        private int _leftMovementsQuantity;
        /// <summary>
        /// Expiry in UTC, copied from the loaded game info; the countdown measures the remaining
        /// time against it.
        /// </summary>
        private DateTime _expiredDateTime;
        private Countdown _timer;

        /// <summary>
        /// Created in OnInitialize and placed in the popup's pawn holder, so it exists before the
        /// animation builder receives it.
        /// </summary>
        protected IBoardPawn Pawn;

        protected abstract IBoardEventsListener BoardEventsListener { get; }

        protected abstract BoardSounds CreateSounds();

        protected abstract BoardPopup CreateBoardPopup();

        protected abstract BoardOutOfMovementsControl CreateOutOfMovesControl();

        protected abstract BoardTopPanel CreateTopPanel();

        protected abstract BoardMovementControl CreateMovementControl();

        protected abstract IBoardPawn CreatePawn();

        protected abstract void OnOneCellPassed(int cellIndex);

        protected abstract TimeSpan ImagesTimeOut { get; }

        protected abstract Task<BoardGameFullInfoModel> GetBoardFullInfoModel();

        protected abstract PopupV3<Unit> CreateGameOverPopup();

        protected abstract Task InitializeChallenge();

        protected abstract PawnAnimationViewModel CreatePawnAnimationViewModel();

        protected abstract Task<BoardMovesModel> GetBoardMovesModel(int activeBoard);

        protected abstract SkuId BordFinishedRewardSkuId { get; }

        protected abstract Task OnBoardComplete();

        protected abstract void TryUpdateMultipliedReward(BoardRewardsListModel boardRewardsListModel);

        protected abstract Task CreateAndAddRewardsOperationController(BoardRewardsControllerParameters prizeParameters);

        protected abstract Task ExecuteInfoButtonAction();

        protected BoardController(
            Game game,
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IControllerFactory controllerFactory,
            BoardSettings settings,
            GenericCommandProxy cmdProxy,
            BoardBackgroundNodeBuilder backgroundNodeBuilder,
            IPawnMoveAnimationBuilder animationBuilder)
            : base(uiFactory, overlayFactory)
        {
            _game = game;
            _controllerFactory = controllerFactory;
            _settings = settings;
            _cmdProxy = cmdProxy;
            _backgroundNodeBuilder = backgroundNodeBuilder;
            _animationBuilder = animationBuilder;
        }

        protected override void OnInitialize()
        {
            // The fade node must exist first because the next three controls are added to it as
            // children.
            CreateFadeNode();

            _movementControl = CreateMovementControl();
            _fadeNode.AddChild(_movementControl);

            _topPanel = CreateTopPanel();
            _fadeNode.AddChild(_topPanel);

            _outOfMovementsControl = CreateOutOfMovesControl();
            _fadeNode.AddChild(_outOfMovementsControl);

            // The popup receives the fade node holding the movement controls, so the popup must be
            // created after those controls and before the sounds and pawn that depend on it.
            _popup = CreateBoardPopup()
                .WithMovementControl(_fadeNode);

            _sounds = CreateSounds();
            _popup.AddChild(_sounds);

            Pawn = CreatePawn()
                .WithContainer(_popup.PawnItemHolder);
        }

        protected void CreateFadeNode() => _fadeNode = new FadeNode(_game, 0.6f);

        /// <summary>
        /// The popup is shown only when loading and setup both succeeded and the controller was not
        /// stopped while awaiting.
        /// </summary>
        protected override async void OnStart()
        {
            var fillPopupWithBoardGameInfoSuccess = await FillPopupWithBoardGameInfo();
            if (IsControllerAlive && fillPopupWithBoardGameInfoSuccess) ShowPopup();
        }

        /// <summary>
        /// Returns false and completes the controller with Nothing when the info is empty or the
        /// mini-game setup fails; the checks and the setup are skipped when the controller is no
        /// longer alive after loading.
        /// </summary>
        protected async Task<bool> FillPopupWithBoardGameInfo()
        {
            _gameInfo = await LoadBoardGameInfo();

            if (IsControllerAlive)
            {
                if (_gameInfo.IsEmpty)
                {
                    Log.Error("Board game info not loaded");
                    Complete(BoardControllerResult.Nothing);
                    return false;
                }

                // Publishes the current stage number on the shared settings object.
                _settings.CurrentBoardStage = _gameInfo.BoardState.StageNumber;
                _expiredDateTime = _gameInfo.ExpiredDateTimeUtc;

                // The liveness check runs after the setup await, so a controller stopped during
                // setup does not log an error or complete here.
                if (!await SetupMiniGame() && IsControllerAlive)
                {
                    Log.Error("Failed to setup mini game");
                    Complete(BoardControllerResult.Nothing);
                    return false;
                }
            }
            OnFillPopupWithBoardGameInfoSuccess();
            return true;
        }

        protected virtual void OnFillPopupWithBoardGameInfoSuccess()
        {
        }

        private async void ShowPopup()
        {
            // The controller completes with the popup's own result, for example GameOver or
            // GoToMap, only when the show finished rather than stopping early.
            var result = await ViewContext.Show(_popup, StopToken);

            if (IsControllerAlive && result.IsCompleted) Complete(result.Result);
        }

        /// <summary>
        /// Runs from the popup's Opened event, so the game-over countdown starts only once the
        /// board is actually displayed.
        /// </summary>
        protected virtual void OnBoardOpened()
        {
            BoardEventsListener.OnBoardOpened();
            StartGameOverTimer();
        }

        private async Task<BoardGameModel> LoadBoardGameInfo()
        {
            // The overlay is disposed by the using block even if the subclass call throws.
            using (OverlayFactory.Show(ViewContext)) return (await GetBoardFullInfoModel()).GameModel;
        }

        protected void StartGameOverTimer()
        {
            // The remaining time is recomputed from the clock on each update; for example, an
            // expiry five minutes ahead gives a five-minute span, and ShowGameOver fires once that
            // span runs out. The per-tick callback does nothing.
            _timer = new Countdown(() => _expiredDateTime - DateTime.UtcNow, timeSpan => { }, ShowGameOver);
            // Countdown.Update runs only through this frame-pulse handler, so the timer advances
            // once per frame.
            _game.FramePulse.FramePulsate += PulseChanging;
        }

        private void PulseChanging(float time) => _timer.Update();

        private async void ShowGameOver()
        {
            // Detaches the frame handler before the popup is shown, so the countdown stops being
            // polled after it expires.
            _game.FramePulse.FramePulsate -= PulseChanging;
            using (var gamePopup = CreateGameOverPopup())
            {
                await ViewContext.ShowModal(gamePopup, StopToken);
                // Closing with GameOver lets ShowPopup complete the controller with that result
                // after the modal is dismissed.
                _popup.DoClose(BoardControllerResult.GameOver);
            }
        }

        /// <summary>
        /// Returns false when the background comes back empty or the controller dies during the
        /// build; the overlay stays visible until InitializeChallenge has finished.
        /// </summary>
        private async Task<bool> SetupMiniGame()
        {
            var boardState = _gameInfo.BoardState;
            using (OverlayFactory.Show(ViewContext))
            {
                var background = await _backgroundNodeBuilder
                    .WithAssetId(boardState.AssetId)
                    .WithShiftedRows(boardState.ShiftedRowsQuantity)
                    .WithTimeout(ImagesTimeOut)
                    .WithPartSize(_popup.BackgroundPartSize)
                    .WithDirection(SplitDirection.Vertical)
                    .Build(StopToken);

                if (background != BoardBackgroundModel.Empty && IsControllerAlive)
                {
                    _popup.WithBackground(background.Background);

                    if (_settings.IsBoardInDebugMode)
                        _popup.WithDebugCells(boardState.RowsQuantity, boardState.ColumnsQuantity, background.Background.BoundingRect.Size(), background.Margins);

                    // Maps board cell indices to positions using the grid size, the background
                    // image size and its margins; the same calculator drives both the initial
                    // scroll and the pawn animation.
                    var boardPositionCalculator = new BoardPositionCalculator(boardState.RowsQuantity, boardState.ColumnsQuantity, background.Background.BoundingRect.Size(), background.Margins);

                    _pawnAnimation = _animationBuilder.Build(_game, Pawn, boardPositionCalculator, StopToken, CreatePawnAnimationViewModel());

                    _leftMovementsQuantity = _gameInfo.UserState.MovesCount;
                    // Handlers are attached only after the background and animation exist, so no
                    // button can start a move before the pawn animation is built.
                    Subscribe();
                    UpdateMovementControl();
                    _movementControl.WithWedges(boardState.Wedges);
                    // Must follow UpdateMovementControl because it reads the movement control's
                    // visibility, which that call has just set.
                    UpdateScrollTouch();

                    _popup.MoveBoardViewToPawn(boardPositionCalculator.GetPosition(_gameInfo.UserState.BoardPosition));
                    _pawnAnimation.UpdatePawnPosition(_gameInfo.UserState.BoardPosition);

                    // Keeps the board view scrolled to the pawn while it moves.
                    Pawn.PositionUpdate += position => _popup.AutoScrollTo(position);

                    await InitializeChallenge();

                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// start run game pawn along the board and update on server
        /// </summary>
        [UsedImplicitly]
        private async void StartRunAnimation()
        {
            // Turns off the top-panel buttons so no other action runs during the move; they are
            // turned back on only through UpdateBoardsControls, which is skipped when the board
            // finishes.
            OnStartRunAnimation();
            OffButtons();
            _movementControl.ShowResponseAnimation();

            var activeBoard = _gameInfo.BoardState.StageNumber;

            var result = await GetBoardMovesModel(activeBoard);

            if (IsControllerAlive)
            {
                if (result.IsEmpty)
                {
                    Log.Error("Failed to get board moves model");
                    Complete(BoardControllerResult.Nothing);
                    return;
                }

                // Liveness is checked again after each await because the controller can be stopped
                // while an animation or server call is in progress.
                await _movementControl.ShowMovementResultAnimation(result.WedgeId, true);

                if (!IsControllerAlive) return;
                // Removing the fade reveals the board before the pawn starts walking cell by cell,
                // with OnOneCellPassed called on each step.
                HideFade();
                await _pawnAnimation.RunPawn(result, OnOneCellPassed);

                if (!IsControllerAlive) return;
                await ProceedBoardPrizes(result);

                // Unlike the earlier checks, a controller stopped during prize handling is still
                // completed explicitly with Nothing.
                if (!IsControllerAlive)
                {
                    Complete(BoardControllerResult.Nothing);
                    return;
                }

                var wasBoardFinished = await FinalizeBoard(result.BoardRewardsListModel);

                if (IsControllerAlive && !wasBoardFinished) UpdateBoardsControls(result);
            }
        }

        protected virtual void OnStartRunAnimation()
        {
        }

        /// <summary>
        /// Returns true whenever the board-finish reward is present, whether the challenge also
        /// finished, which completes the controller with only the map prizes, or the subclass
        /// handles board completion; returns false otherwise.
        /// </summary>
        protected virtual async Task<bool> FinalizeBoard(BoardRewardsListModel boardRewardsListModel)
        {
            if (boardRewardsListModel.HasBoardFinishReward(BordFinishedRewardSkuId))
            {
                if (boardRewardsListModel.HasChallengeFinishReward)
                {
                    Complete(BoardControllerResult.CreateChallengeFinishResult(boardRewardsListModel.FilterOnlyMapPrize()));
                }
                else
                {
                    await OnBoardComplete();
                }

                return true;
            }

            return false;
        }

        protected virtual void UpdateBoardsControls(BoardMovesModel boardMovesModel)
        {
            TryUpdateMultipliedReward(boardMovesModel.BoardRewardsListModel);
            // The count comes from the server's MovesLeft rather than being decremented locally.
            _leftMovementsQuantity = boardMovesModel.MovesLeft;
            UpdateMovementControl();
            UpdateScrollTouch();
            OnButtons();
        }

        protected void OnButtons() => _topPanel.ButtonsOn();

        private void OffButtons() => _topPanel.ButtonsOff();

        private Task ProceedBoardPrizes(BoardMovesModel boardMovesModel)
        {
            // Only board prizes are granted here; map prizes are handled in FinalizeBoard.
            var boardRewardsListModel = boardMovesModel.BoardRewardsListModel.FilterOnlyBoardPrize();

            // With no board prizes, an already completed task is returned, so the caller's await
            // continues at once.
            return boardRewardsListModel.HasRewards
                ? CreateAndAddRewardsOperationController(new BoardRewardsControllerParameters(boardRewardsListModel, _gameInfo.BoardState.BoardName))
                : TaskUtils.CompletedTask;
        }

        private void UpdateMovementControl()
        {
            UpdateAvailableMovements();
            // Re-enables the fade every time; for example, with 3 moves left the movement control
            // is shown over the fade, and with 0 the out-of-movements control replaces it.
            ShowFade();

            if (_leftMovementsQuantity > 0)
            {
                _movementControl.Show();
                _outOfMovementsControl.Hide();
            }
            else
            {
                _movementControl.Hide();
                _outOfMovementsControl.Show();
            }
        }

        private void ShowFade() => _fadeNode.FadeEnabled = true;

        private void HideFade() => _fadeNode.FadeEnabled = false;

        private void UpdateAvailableMovements() => _movementControl.WithMovementsQuantity(_leftMovementsQuantity);

        private void UpdateScrollTouch()
        {
            // Board scrolling by touch is turned off while the movement control is visible and
            // turned on when it is hidden.
            if (_movementControl.Visible)
            {
                _popup.OffScrollTouch();
            }
            else
            {
                _popup.OnScrollTouch();
            }
        }

        protected override void OnStop()
        {
            _sounds.BackgroundSoundOff();
        }

        private void ClosePopup()
        {
            BoardEventsListener.OnCloseButtonClicked();
            // Closing with Nothing flows back through ShowPopup as the controller's result.
            _popup.DoClose(BoardControllerResult.Nothing);
        }

        private void ProgressionBtnClick()
        {
            BoardEventsListener.OnProgressionButtonClicked();
            // GoToMap is the result returned when the player leaves through the progression
            // button.
            _popup.DoClose(BoardControllerResult.GoToMap);
        }

        /// <summary>
        /// Unsubscribes while the action runs, so repeated taps cannot start it twice. It
        /// resubscribes once the action finishes, if the controller is still alive.
        /// </summary>
        protected async void OnInfoButtonClicked()
        {
            _topPanel.InfoBtnClick -= OnInfoButtonClicked;
            BoardEventsListener.OnInfoButtonClicked();
            await ExecuteInfoButtonAction();
            if (IsControllerAlive) _topPanel.InfoBtnClick += OnInfoButtonClicked;
        }

        protected override void OnDispose()
        {
            // Unsubscribe also detaches the frame-pulse handler, so the countdown is not polled
            // after disposal.
            Unsubscribe();
            _popup.DisposeIfNotNull();
            _pawnAnimation.DisposeIfNotNull();
        }

        private void Subscribe()
        {
            // StartRunAnimation is attached here as the move button's handler.
            _movementControl.MoveButtonClicked += StartRunAnimation;
            _movementControl.CloseButtonClicked += ClosePopup;
            _topPanel.ProgressionBtnClick += ProgressionBtnClick;
            _topPanel.InfoBtnClick += OnInfoButtonClicked;
            _topPanel.CloseButtonClick += ClosePopup;

            _outOfMovementsControl.LetsGoClick += ClosePopup;
            // "View board" only removes the fade, so the player can look at the board while the
            // out-of-movements control stays in place.
            _outOfMovementsControl.ViewBoardBtnClick += HideFade;
            _popup.Opened += OnBoardOpened;
        }

        protected void Unsubscribe()
        {
            _movementControl.MoveButtonClicked -= StartRunAnimation;
            _movementControl.CloseButtonClicked -= ClosePopup;
            _topPanel.ProgressionBtnClick -= ProgressionBtnClick;
            _topPanel.InfoBtnClick -= OnInfoButtonClicked;
            _topPanel.CloseButtonClick -= ClosePopup;

            _outOfMovementsControl.LetsGoClick -= ClosePopup;
            _outOfMovementsControl.ViewBoardBtnClick -= HideFade;
            // Removing a delegate that was never added has no effect in C#, so this is harmless
            // when the timer never started.
            _game.FramePulse.FramePulsate -= PulseChanging;
            _popup.Opened -= OnBoardOpened;
        }
    }
}
