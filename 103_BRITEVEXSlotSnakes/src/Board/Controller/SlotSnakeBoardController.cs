/*
 * Drives the board popup: OnStart requests assets, subscribes to event-bus notifications and
 * starts building the board, pawn and question-mark views without awaiting it, and the build ends
 * by publishing BoardReadyNotification. The board model built from SlotSnakeBoardData is the
 * shared state. While the user is in the slot, incoming pin moves, question-mark upgrades and wins
 * are held in fields instead of being written at once, so RunPawn, ShowLevelUp and
 * ResetQuestionMarkLevel can animate them later. RemoveBoardView writes whatever is still held
 * into the model. ShowBoardView draws only after the build completed, and all event subscriptions
 * are released on dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using EventBus.Serializable;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.BoardGame;
using BRITEVEX.BoardGame.Builder;
using BRITEVEX.BoardGame.API.Model;
using BRITEVEX.BoardGame.View;
using BRITEVEX.BoardGame.View.Interface;
using BRITEVEX.BoardGame.View.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotSnakes.Board.Models.Pawn;
using BRITEVEX.SlotSnakes.Board.Models.Board;
using BRITEVEX.SlotSnakes.Board.View.Board;
using BRITEVEX.SlotSnakes.Board.View.Pawn;
using BRITEVEX.SlotSnakes.Board.View.QMarks;
using BRITEVEX.SlotSnakes.Config;
using BRITEVEX.SlotSnakes.Contracts;
using BRITEVEX.SlotSnakes.Controllers;
using BRITEVEX.SlotSnakes.QMSaveTooltip;
using BRITEVEX.SlotSnakes.Rewards.View;
using BRITEVEX.SlotSnakes.View;
using XLog;

namespace BRITEVEX.SlotSnakes.Board.Controller
{
  public class SlotSnakeBoardController : UIControllerWithResultBase<BoardControllerResult>
  {
    private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(SlotSnakeBoardController));
    /// <summary>
    /// Name of the scene node that ShowBoardView searches the canvas for to host the question-mark
    /// save tooltip.
    /// </summary>
    private const string HolderId = "holder_dice";

    private readonly Game _game;
    private readonly IRemoteAssetsHandler _remoteAssetsHandler;
    private readonly IEventBusService _eventBusService;
    private readonly IPawnMoveAnimationBuilder _animationBuilder;
    private readonly SlotSnakesPawnMovesModelBuilder _pawnsModelBuilder;
    private readonly SlotSnakesBoardModelBuilder _boardModelBuilder;

    /// <summary>
    /// Replaced as a whole by UpdateViewByNewBoard and UpdateBoardModelByNewBoard, and changed in
    /// place (pawn position, mark levels, free-spins flag) by the handlers below.
    /// </summary>
    private SlotSnakesBoardModel _boardModel;
    private readonly SlotSnakeTickableObject _snakeTickableObject;
    private readonly List<IDisposable> _busTokens = new List<IDisposable>();
    /// <summary>
    /// Its InSlot flag decides whether each incoming update goes into the model at once or is held
    /// for a later animation.
    /// </summary>
    private readonly SlotSnakeUserPlacing _userPlacing;
    private BoardPopup _boardView;
    private IBoardPawn _pawn;
    /// <summary>
    /// Held in-slot upgrade; ShowLevelUp animates it and then writes its level, while
    /// UpdateModelByDelayedData writes it without animation.
    /// </summary>
    private SlotSnakeBoardQuestionMark _upgradedQMark;
    /// <summary>
    /// Question marks of the last in-slot pin update; ResetQuestionMarkLevel replays them as level
    /// resets and then sets this to null.
    /// </summary>
    private SlotSnakeBoardQuestionMark[] _passedQMarks;
    /// <summary>
    /// Held in-slot win; a second win before this one is consumed writes the earlier one into the
    /// model first.
    /// </summary>
    private SlotSnakeBoardQuestionMark _wonQMark;
    private BoardPositionCalculator _positionCalculator;
    private Monosyne.Scene.V3.ContainerNode _background;
    /// <summary>
    /// Pin move received while in the slot; RunPawn and SetPawnPositionImmediately consume it and
    /// set it back to null.
    /// </summary>
    private SlotSnakePinUpdatedData _pawnUpdatedData;
    /// <summary>
    /// Set at the start of InitBoardView; while it is true, further calls return immediately.
    /// </summary>
    private bool _isLoading;
    private SlotSnakeBackgroundAnimation _boardAnimation;
    private SlotSnakeQMarkAnimation _qmarkAnimation;
    private PawnMoveAnimation _pawnAnimation;
    /// <summary>
    /// Set only at the end of a completed InitBoardView; ShowBoardView and CheckBoardReadyHandler
    /// do nothing until then.
    /// </summary>
    private bool _boardInitialized;
    private bool _boardShown;
    private SlotSnakeQMSaveTooltip _qmSaveTooltip;

    public SlotSnakeBoardController(Game game,
      IUIFactory uiFactory, IOverlayFactory overlayFactory, IRemoteAssetsHandler remoteAssetsHandler,
      IEventBusService eventBusService,
      IPawnMoveAnimationBuilder animationBuilder, SlotSnakeBoardControllerParameters parameters,
      SlotSnakesPawnMovesModelBuilder pawnsModelBuilder,
      SlotSnakesBoardModelBuilder boardModelBuilder) :
      base(uiFactory, overlayFactory)
    {
      _game = game;
      _remoteAssetsHandler = remoteAssetsHandler;
      _eventBusService = eventBusService;
      _animationBuilder = animationBuilder;
      _pawnsModelBuilder = pawnsModelBuilder;
      _boardModelBuilder = boardModelBuilder;
      // The model is built here, before any view exists, so model-only handlers and
      // SetIsFreespinStarted work before InitBoardView finishes.
      _boardModel = _boardModelBuilder.Build(parameters.SlotSnakeBoardData);
      _userPlacing = parameters.UserPlacing;
      _snakeTickableObject = parameters.SnakeTickableObject;
    }

    public bool Shown => _boardShown;

    /// <summary>
    /// Clears and redraws cells, ladders and snakes from the new data, jumps the pawn to its new
    /// cell and re-renders question marks. It needs the animations that InitBoardView creates.
    /// </summary>
    public async Task UpdateViewByNewBoard(SlotSnakeBoardData newBoardData)
    {
      var newBoardModel = _boardModelBuilder.Build(newBoardData);
      _boardAnimation.Clean();
      _boardAnimation.RenderCells();
      _boardAnimation.RenderLadders(newBoardModel);
      _boardAnimation.RenderSnakes(newBoardModel);
      _pawnAnimation.UpdatePawnPosition(newBoardModel.PawnPosition);
      await _qmarkAnimation.RenderQMarks(_background, newBoardModel, DisposeToken);

      // Assigned only after the rendering awaits, so handlers that run during them still read the
      // previous model.
      _boardModel = newBoardModel;
    }

    /// <summary>
    /// Swaps the model without touching the view; the next ShowBoardView draws from it.
    /// </summary>
    public void UpdateBoardModelByNewBoard(SlotSnakeBoardData newBoardData)
    {
      var newBoardModel = _boardModelBuilder.Build(newBoardData);

      _boardModel = newBoardModel;
    }

    /// <summary>
    /// Animates the held in-slot pin move and returns whether a connector was used, or Empty when
    /// there is no pawn animation, no held move, or the built move model is null or empty.
    /// </summary>
    public async Task<SlotSnakesPostPawnRanModel> RunPawn()
    {
      if (_pawnAnimation != null && _pawnUpdatedData != null)
      {
        // Built before UpdateBoardModelByUpdatedPawn writes PawnPosition, so the builder receives
        // the model with the pawn still on its previous cell.
        var model = _pawnsModelBuilder.Build(_pawnUpdatedData, _boardModel);
        if (model == null || model.IsEmpty)
        {
          // This return leaves _pawnUpdatedData set, so the move stays held until something else
          // consumes it.
          return SlotSnakesPostPawnRanModel.Empty;
        }

        var connectorWasUsed = UpdateBoardModelByUpdatedPawn(_pawnUpdatedData);
        // The board view is attached to the tickable object only for the animation; the finally
        // block detaches it even if the animation throws or is cancelled.
        _snakeTickableObject.AddChild(_boardView);
        try
        {
          await _pawnAnimation.RunPawn(model, OnOneCellPassed);
        }
        finally
        {
          _snakeTickableObject.RemoveChild(_boardView);
        }
        _pawnUpdatedData = null;
        return new SlotSnakesPostPawnRanModel(connectorWasUsed);
      }

      return SlotSnakesPostPawnRanModel.Empty;
    }

    /// <summary>
    /// Draws cells, ladders, snakes, question marks and the pawn from the current model, attaches
    /// the board to holder_board, creates the save tooltip under holder_dice, then shows the
    /// free-spins popup if needed. Returns at once before InitBoardView completed or after the
    /// controller died.
    /// </summary>
    public async Task ShowBoardView()
    {
      if (!IsControllerAlive || !_boardInitialized)
      {
        return;
      }
      _boardAnimation.RenderCells();
      _boardAnimation.RenderLadders(_boardModel);
      _boardAnimation.RenderSnakes(_boardModel);
      await _qmarkAnimation.RenderQMarks(_background, _boardModel, DisposeToken);
      _pawnAnimation.UpdatePawnPosition(_boardModel.PawnPosition);
      // Liveness is checked again because the question-mark rendering awaited.
      if (IsControllerAlive && _boardView != null)
      {
        AddBoardOnScene(_boardView);
        _boardShown = true;
      }

      var container = Canvas.BfSearch<Monosyne.Scene.V3.ContainerNode>(HolderId);
      if (IsControllerAlive && container != null)
      {
        _qmSaveTooltip = new SlotSnakeQMSaveTooltip(container, UIFactory, _remoteAssetsHandler, StopToken);
      }
      await ShowFreeSpinsInProgressPopup();
    }

    /// <summary>
    /// Runs only when the model's free-spins flag is set; a null view is logged and skipped, a dead
    /// controller skips showing, otherwise the view is shown and its display through the view
    /// context is awaited.
    /// </summary>
    private async Task ShowFreeSpinsInProgressPopup()
    {
      if (_boardModel.FreeSpinsStarted)
      {
        var view =
          await UIFactory.CreateAndInitializeAsync<SlotSnakeSnakeFreeSpinsInProgressView>(StopToken);
        if (view == null)
        {
          Logger.Error("Showing SlotSnakeSnakeFreeSpinsInProgressView was failed");
          return;
        }

        if (!IsControllerAlive)
        {
          return;
        }

        view.Show();
        await ViewContext.Show<Unit, AbstractNode>(view, StopToken);
      }
    }

    /// <summary>
    /// Removes the board view from its parent, clears question-mark and cell views and disposes the
    /// tooltip. Held in-slot updates are then written into the model, since their animations can no
    /// longer play on a removed board.
    /// </summary>
    public void RemoveBoardView()
    {
      _boardShown = false;
      if (_boardView != null && _boardView.Parent != null)
      {
        (_boardView.Parent as ContainerNode)
            .RemoveChild(_boardView, ComponentRemoveMode.Disposing);
      }

      _qmarkAnimation?.CleanViews();
      _boardAnimation?.Clean();

      _qmSaveTooltip?.Dispose();
      _qmSaveTooltip = null;
      UpdateModelByDelayedData();
    }

    /// <summary>
    /// Writes the held pin move and its question-mark levels into the model and jumps the pawn
    /// there without animation. It expects a held move; when the pawn animation was never built it
    /// returns false and leaves the move held.
    /// </summary>
    public bool SetPawnPositionImmediately()
    {
      var connectorWasUsed = UpdateBoardModelByUpdatedPawn(_pawnUpdatedData);
      foreach (var t in _pawnUpdatedData.questionMarks)
      {
        UpdateBoardModelByMark(t);
      }

      if (_pawnAnimation == null)
      {
        return false;
      }

      _pawnAnimation.UpdatePawnPosition(_boardModel.PawnPosition);

      _pawnUpdatedData = null;
      return connectorWasUsed;
    }

    /// <summary>
    /// Replays the marks from the last pin update, then the held won mark, as level resets, one
    /// after another. Each reset writes the level into the model and awaits the reset animation.
    /// The won mark is skipped if the controller died during the first loop.
    /// </summary>
    public async Task ResetQuestionMarkLevel()
    {
      if (_passedQMarks != null)
      {
        foreach (var t in _passedQMarks)
        {
          // A new instance carrying only position and level is passed, not the stored object.
          var qData = new SlotSnakeBoardQuestionMark
          {
            position = t.position,
            level = t.level
          };
          await OnQmarkResetLevel(new SlotSnakeQmarkLevelChangedData {questionMark = qData});
        }
        _passedQMarks = null;
      }

      if (!IsControllerAlive)
      {
        return;
      }

      if (_wonQMark != null)
      {
        var qData = new SlotSnakeBoardQuestionMark
        {
          position = _wonQMark.position,
          level = _wonQMark.level
        };
        await OnQmarkResetLevel(new SlotSnakeQmarkLevelChangedData { questionMark = qData });
        _wonQMark = null;
      }
    }

    public void SpinStarted()
    {
      _qmSaveTooltip?.HideTooltip();
    }

    protected override void OnInitialize()
    {
    }

    /// <summary>
    /// Assets are requested before subscribing. InitBoardView is started without being awaited, and
    /// its completion is signalled through BoardReadyNotification.
    /// </summary>
    protected override void OnStart()
    {
      _remoteAssetsHandler.RequestResources(SlotSnakeAssetsTag.SlotSnakes);

      _busTokens.Add(_eventBusService.SubscribeDeserializableData<SlotSnakeQmarkLevelChangedData>(EventBusContractsTopics.SMSlotSnakesTopic,
        EventBusContractsEvents.SlotSnakeQmarkLevelChangedNotification, OnQMarkLevelChanged));

      // Lets a component that asks after BoardReadyNotification was already published still get
      // the reply.
      _busTokens.Add(_eventBusService.SubscribeSimple(EventBusContractsTopics.SMSlotSnakesTopic, EventBusContractsEvents.CheckBoardReadyNotification, CheckBoardReadyHandler));

      _busTokens.Add(_eventBusService.SubscribeDeserializableData<SlotSnakeQmarkLevelChangedData>(EventBusContractsTopics.SMSlotSnakesTopic,
        EventBusContractsEvents.SlotSnakeQmarkLevelUpdateImmediatelyNotification, OnQmarkLevelUpdateByOtherUser));

      _busTokens.Add(_eventBusService.Subscribe<bool>(EventBusContractsTopics.SMSlotSnakesTopic, SlotSnakeEventBusEvents.ShowQMarkLevelUp, ShowLevelUp));
      _busTokens.Add(_eventBusService.SubscribeDeserializableData<SlotSnakePinUpdatedData>(EventBusContractsTopics.SMSlotSnakesTopic, EventBusContractsEvents.SlotSnakePinPositionUpdatedNotification, SetPinUpdatedData));
      _busTokens.Add(_eventBusService.Subscribe<SlotSnakeBoardQuestionMark>(EventBusContractsTopics.SMSlotSnakesTopic, SlotSnakeEventBusEvents.QMarkWon, OnQMarkWon));
      _busTokens.Add(_eventBusService.SubscribeSimple(EventBusContractsTopics.SMSlotSnakesTopic, EventBusContractsEvents.SlotSnakeQmarkSavedNotification, OnQmarkSaved));
      InitBoardView();
    }

    private void OnQmarkSaved()
    {
      _qmSaveTooltip?.ShowTooltip(DisposeToken);
    }

    /// <summary>
    /// In the slot, the latest win is kept for ResetQuestionMarkLevel and an earlier held one is
    /// written into the model so it is not dropped; outside the slot the level goes straight into
    /// the model.
    /// </summary>
    private void OnQMarkWon(SlotSnakeBoardQuestionMark wonQuestionMark)
    {
      if (_userPlacing.InSlot)
      {
        if (_wonQMark != null)
        {
          UpdateBoardModelByMark(_wonQMark);
        }
        _wonQMark = wonQuestionMark;
      }
      else
      {
        UpdateBoardModelByMark(wonQuestionMark);
      }
    }

    protected override void OnStop()
    {
    }

    /// <summary>
    /// Disposes the animations, detaches and disposes the board view, then disposes every
    /// subscription token, so no bus handler reaches this controller afterwards.
    /// </summary>
    protected override void OnDispose()
    {
      _qmarkAnimation.DisposeIfNotNull();
      _boardAnimation.DisposeIfNotNull();
      _pawnAnimation.DisposeIfNotNull();
      if (_boardView != null && _boardView.Parent != null)
      {
        (_boardView.Parent as ContainerNode)?
            .RemoveChild(_boardView, ComponentRemoveMode.Disposing);
        _boardView.DisposeIfNotNull();
      }

      _boardView = null;
      _busTokens.DisposeAll();
    }

    /// <summary>
    /// In the slot, only the latest upgrade is kept for animation; an earlier one on another cell is
    /// written into the model first. ShowLevelUp later animates it and writes it into the model.
    /// </summary>
    private void OnQMarkLevelChanged(SlotSnakeQmarkLevelChangedData qmarkData)
    {
      var qMarkModel = qmarkData.questionMark;
      if (_userPlacing.InSlot)
      {
        // Example: a held upgrade at cell 5 followed by one at cell 9 writes cell 5's level now
        // and holds cell 9, while a second upgrade at cell 5 just replaces the held one.
        if (_upgradedQMark != null && _upgradedQMark.position != qMarkModel.position)
        {
          UpdateBoardModelByMark(_upgradedQMark);
        }
        _upgradedQMark = qMarkModel;
      }
      else
      {
        UpdateBoardModelByMark(qMarkModel);
      }
    }

    /// <summary>
    /// In the slot, the move and its marks are held for RunPawn or SetPawnPositionImmediately and
    /// for ResetQuestionMarkLevel, and a newer update overwrites an unconsumed one; outside the
    /// slot, the pawn position and mark levels are written at once.
    /// </summary>
    private void SetPinUpdatedData(SlotSnakePinUpdatedData pinUpdatedData)
    {
      if (_userPlacing.InSlot)
      {
        _passedQMarks = pinUpdatedData.questionMarks;
        _pawnUpdatedData = pinUpdatedData;
      }
      else
      {
        UpdateBoardModelByUpdatedPawn(pinUpdatedData);
        foreach (var t in pinUpdatedData.questionMarks)
        {
          UpdateBoardModelByMark(t);
        }
      }
    }

    /// <summary>
    /// Does nothing before the question-mark animation exists; the model is updated before the
    /// reset animation is awaited.
    /// </summary>
    private async Task OnQmarkResetLevel(SlotSnakeQmarkLevelChangedData data)
    {
      if (data != null && _qmarkAnimation != null)
      {
        UpdateBoardModelByMark(data.questionMark);
        await _qmarkAnimation.ResetLevel(data.questionMark.position, data.questionMark.level, DisposeToken);
      }
    }

    /// <summary>
    /// A non-null change from another user is always written into the model; in the slot, the pawn
    /// and the mark view are also snapped to the model without the level-up animation.
    /// </summary>
    private void OnQmarkLevelUpdateByOtherUser(SlotSnakeQmarkLevelChangedData data)
    {
      if (data != null)
      {
        UpdateBoardModelByMark(data.questionMark);
        if (_userPlacing.InSlot)
        {
          _pawnAnimation?.UpdatePawnPosition(_boardModel.PawnPosition);
          _qmarkAnimation?.ShowLevelUpImmediately(data.questionMark.position, data.questionMark.level, DisposeToken);
        }
      }
    }

    /// <summary>
    /// Answers ShowQMarkLevelUp by animating the held upgrade, writing its level into the model
    /// only after the animation, and clearing it. QMarkLevelUpShown is published on the success,
    /// missing-mark and nothing-held paths, so a listener waiting for it is released in each of
    /// them.
    /// </summary>
    private async void ShowLevelUp(bool b)
    {
      if (_upgradedQMark != null)
      {
        var qmarkModel = _boardModel.QuestionMarks
            .FirstOrDefault(q => q.position == _upgradedQMark.position);
        if (qmarkModel == null)
        {
          Logger.Error("There are no qmark in model with this position");
          _upgradedQMark = null;
          _eventBusService.Publish(EventBusContractsTopics.SMSlotSnakesTopic, SlotSnakeEventBusEvents.QMarkLevelUpShown, true);
          return;
        }
        _pawnAnimation.UpdatePawnPosition(_boardModel.PawnPosition);
        await _qmarkAnimation.ShowLevelUp(_upgradedQMark.position, _upgradedQMark.level,
            DisposeToken);
        qmarkModel.level = _upgradedQMark.level;
        _upgradedQMark = null;
      }
      else
      {
        Logger.Error("There are no new qmark");
      }

      _eventBusService.Publish(EventBusContractsTopics.SMSlotSnakesTopic, SlotSnakeEventBusEvents.QMarkLevelUpShown, true);
    }

    private void OnOneCellPassed(int cellIndex)
    {
    }

    private static PawnAnimationViewModel CreatePawnAnimationViewModel()
    {
      return new PawnAnimationViewModel(333.0f, 1f, 1f, 1f, 1f);
    }

    /// <summary>
    /// Loads assets, creates the board view, measures and creates the background, builds the
    /// position calculator, fills the background while creating the question-mark views, attaches
    /// the background, adds the pawn, scrolls to it and only then marks the board initialized and
    /// publishes readiness. Elapsed milliseconds since start are logged after each stage.
    /// </summary>
    private async Task InitBoardView()
    {
      if (_isLoading)
      {
        return;
      }
      _isLoading = true;
      var isResourcesLoaded =
        await _remoteAssetsHandler.RequestAndWait(SlotSnakeAssetsTag.SlotSnakes, DisposeToken);
      // Checked after the asset wait, because the controller may have been stopped meanwhile.
      if (!IsControllerAlive)
      {
        Logger.Error("Showing board view was interrupted");
        return;
      }

      if (!isResourcesLoaded)
      {
        Logger.Error("Resources for board were not loaded");
        return;
      }

      var startTime = DateTime.UtcNow.ToUnixTimeTotalMilliseconds();
      _boardView =
          await UIFactory.CreateAndInitializeAsync<SlotSnakeBoardView>(StopToken);
      Logger.Info("After CreateBoardView: " + (DateTime.UtcNow.ToUnixTimeTotalMilliseconds() - startTime));

      _boardAnimation = new SlotSnakeBackgroundAnimation(UIFactory, _game);
      var size = await _boardAnimation.GetBackgroundSize(_game, _boardModel, DisposeToken);
      _background = _boardAnimation.CreateEmptyBackground(_game, size);
      Logger.Info("After GetBackgroundSize: " + (DateTime.UtcNow.ToUnixTimeTotalMilliseconds() - startTime));

      // Maps cells to positions using the model's Height and Width and the measured background
      // size; the same instance drives cells, question marks and the pawn.
      _positionCalculator = new BoardPositionCalculator(_boardModel.Size.Height,
          _boardModel.Size.Width, size, BoardMargin.Empty);

      _boardAnimation.Init(_positionCalculator);
      var backgroundFilling = _boardAnimation.FillBackground(DisposeToken);

      _qmarkAnimation =
        new SlotSnakeQMarkAnimation(UIFactory, _positionCalculator, _background);
      // Only the number of marks is passed here, not their positions or levels.
      var qmarkCreation = _qmarkAnimation.CreateQMarkViews(_boardModel.QuestionMarks.Length, DisposeToken);

      // Both tasks run concurrently and must finish before the background is attached to the view.
      await Task.WhenAll(backgroundFilling, qmarkCreation);

      Logger.Info("After AddCells,AddQMarks,AddConnectors: " + (DateTime.UtcNow.ToUnixTimeTotalMilliseconds() - startTime));

      _boardView.WithBackground(_background);

      await AddPawn(_boardView, DisposeToken);
      Logger.Info("After AddPawn: " + (DateTime.UtcNow.ToUnixTimeTotalMilliseconds() - startTime));

      // The view starts scrolled to the pawn's current cell.
      _boardView.MoveBoardViewToPawn(_positionCalculator.GetPosition(_boardModel.PawnPosition));
      _boardInitialized = true;
      _isLoading = false;
      _eventBusService.PublishSimple(EventBusContractsTopics.SMSlotSnakesTopic, EventBusContractsEvents.BoardReadyNotification);
    }

    /// <summary>
    /// Puts the pawn in the board's pawn holder, makes every pawn position change scroll the board
    /// to it, and builds the move animation with the shared calculator. If the controller died
    /// while the pawn was being created, _pawnAnimation stays null, which RunPawn and
    /// SetPawnPositionImmediately check for.
    /// </summary>
    private async Task AddPawn(BoardPopup boardView, CancellationToken token)
    {
      _pawn =
        await UIFactory.CreateAndInitializeAsync<SlotSnakePawnItem>(token);

      if (!IsControllerAlive)
      {
        Logger.Info("Creating of pawn was interrupted");
        return;
      }

      _pawn.WithContainer(boardView.PawnItemHolder);
      _pawn.PositionUpdate += position => { boardView.AutoScrollTo(position); };
      _pawnAnimation = _animationBuilder.Build(_game, _pawn, _positionCalculator, StopToken,
          CreatePawnAnimationViewModel());
    }

    /// <summary>
    /// Returns false and logs when the canvas has no holder_board node.
    /// </summary>
    private bool AddBoardOnScene(BoardPopup boardView)
    {
      var container = Canvas.BfSearch<Monosyne.Scene.V3.ContainerNode>("holder_board");
      if (container != null)
      {
        container.AddChild(boardView);
        return true;
      }

      Logger.Error("Holder for board was not founded");
      return false;
    }

    private void CheckBoardReadyHandler()
    {
      if (_boardInitialized)
      {
        _eventBusService.PublishSimple(EventBusContractsTopics.SMSlotSnakesTopic, EventBusContractsEvents.BoardReadyNotification);
      }
    }

    /// <summary>
    /// Stored in the model, where ShowFreeSpinsInProgressPopup reads it.
    /// </summary>
    public void SetIsFreespinStarted(bool isFreeSpinsStarted)
    {
      _boardModel.FreeSpinsStarted = isFreeSpinsStarted;
    }

    /// <summary>
    /// Finds the mark by cell position and overwrites only its level; a position missing from the
    /// model is logged and dropped, and with duplicate positions only the first match changes.
    /// </summary>
    private void UpdateBoardModelByMark(SlotSnakeBoardQuestionMark updatedMarkData)
    {
      var qmarkModel = _boardModel.QuestionMarks
          .FirstOrDefault(q => q.position == updatedMarkData.position);
      if (qmarkModel == null)
      {
        Logger.Error("There are no qmark in model with this position");
        return;
      }
      qmarkModel.level = updatedMarkData.level;
    }

    /// <summary>
    /// Any connector type other than an empty string counts as a used connector, and then the pawn
    /// goes to the connector's end cell. Example: newPinPosition 12 with a connector ending at 30
    /// gives PawnPosition 30 and returns true.
    /// </summary>
    private bool UpdateBoardModelByUpdatedPawn(SlotSnakePinUpdatedData updatedPawnData)
    {
      var connectorWasUsed = updatedPawnData.connector.connectorType != string.Empty;
      _boardModel.PawnPosition = connectorWasUsed ? updatedPawnData.connector.endCell : updatedPawnData.newPinPosition;
      return connectorWasUsed;
    }

    /// <summary>
    /// Writes every held in-slot update into the model without animation, in the order won mark,
    /// upgrade, then pin move with its mark levels, so for the same cell the pin update's level is
    /// the one kept.
    /// </summary>
    private void UpdateModelByDelayedData()
    {
      if (_wonQMark != null)
      {
        UpdateBoardModelByMark(_wonQMark);
        _wonQMark = null;
      }

      if (_upgradedQMark != null)
      {
        UpdateBoardModelByMark(_upgradedQMark);
        _upgradedQMark = null;
      }

      if (_pawnUpdatedData != null)
      {
        UpdateBoardModelByUpdatedPawn(_pawnUpdatedData);
        foreach (var t in _pawnUpdatedData.questionMarks)
        {
          UpdateBoardModelByMark(t);
        }
        _pawnUpdatedData = null;
      }
    }
  }
}
