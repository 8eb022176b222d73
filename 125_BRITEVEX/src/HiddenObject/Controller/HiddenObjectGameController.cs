/*
 * Runs one hidden-object minigame session as a UI controller that completes with a
 * HiddenObjectMinigameResult. OnStart drives PrepareGameScreen: refresh the story, load story
 * info, play the start video on a first visit, load the round model, show the round intro, then
 * create and show the game screen. Once the screen reports it is initialized, InitGame runs the
 * tutorial, starts the round on the server and wires view input. Item finds and hint uses become
 * server requests on _requestQueue, and a failure there completes with Error. Round completion and
 * time-up wait for that queue before showing their popups, and _shouldShowOffer turns a non-error
 * final result into ShowOffer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Core;
using DynamicConfig;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.HiddenObject.Analytics;
using BRITEVEX.HiddenObject.Command;
using BRITEVEX.HiddenObject.Common;
using BRITEVEX.HiddenObject.Model;
using BRITEVEX.HiddenObject.Service;
using BRITEVEX.HiddenObject.UI;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Segmentation.API;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using XLog;

namespace BRITEVEX.HiddenObject.Controller {
  /// <summary>
  /// Every await is followed by an IsControllerAlive check, because the controller can be stopped
  /// while a server call or popup is pending; after a stop, no view or model work continues.
  /// </summary>
  public class HiddenObjectGameController : UIControllerWithResultBase<HiddenObjectMinigameResult> {
    private static readonly Logger Log = LogManager.Default.GetLogger("HiddenObjectGameController");

    private readonly UIFactory _uiFactory;
    /// <summary>
    /// Ids of items revealed by hints in the current attempt. Queued item-found requests report
    /// whether the item was hinted by checking this set when the request runs.
    /// </summary>
    private readonly HashSet<string> _hints = new HashSet<string>();

    private readonly HiddenObjectGameMissClickHandler _missClickHandler;
    private readonly HiddenObjectGameHintUsedHandler _hintUsedHandler;
    private readonly IHiddenObjectService _hiddenObjectService;
    private readonly ICommandFactory _commandFactory;
    private readonly IDynamicConfig _dynamicConfig;
    private readonly IControllerFactory _controllerFactory;
    private readonly IHiddenObjectAnalytics _analytics;
    private readonly HiddenObjectStoryModel _hiddenObjectStoryModel;
    private readonly HiddenObjectDynamicAssetsProvider _hiddenObjectDynamicAssetsProvider;
    private readonly IFeatureProvider _featureProvider;
    private readonly IHiddenObjectEventAggregator _eventAggregator;
    private readonly IRandomProvider _randomProvider;

    private HiddenObjectGameScreenView _view;
    private HiddenObjectRoundModel _model;
    private HiddenObjectStoryInfoModel _storyAssetsInfo;
    /// <summary>
    /// Keeps the fact that hints were used after a time-up retry clears _hints, so completing the
    /// round later still counts those hints for the offer check.
    /// </summary>
    private bool _hintsUsed;
    /// <summary>
    /// Serializes server requests made during play. Wait yields false once a request failed, and
    /// OnError completes the controller with Error.
    /// </summary>
    private readonly TaskQueue _requestQueue = new TaskQueue();
    /// <summary>
    /// Set only by ShowOffer when no hints are left; OnStart reads it to replace the final result.
    /// </summary>
    private bool _shouldShowOffer;

    public HiddenObjectGameController(UIFactory uiFactory, IOverlayFactory overlayFactory,
                                      IHiddenObjectService hiddenObjectService,
                                      ICommandFactory commandFactory, IBalance balance,
                                      HiddenObjectGameMissClickHandler missClickHandler,
                                      HiddenObjectGameHintUsedHandler hintUsedHandler,
                                      IDynamicConfig dynamicConfig, IControllerFactory controllerFactory,
                                      IHiddenObjectAnalytics analytics, HiddenObjectStoryModel hiddenObjectStoryModel,
                                      HiddenObjectDynamicAssetsProvider hiddenObjectDynamicAssetsProvider,
                                      IFeatureProvider featureProvider,
                                      IHiddenObjectEventAggregator eventAggregator,
                                      IRandomProvider randomProvider)
      : base(uiFactory, overlayFactory) {
      _uiFactory = uiFactory;
      _hiddenObjectService = hiddenObjectService;
      _commandFactory = commandFactory;
      _missClickHandler = missClickHandler;
      _hintUsedHandler = hintUsedHandler;
      _dynamicConfig = dynamicConfig;
      _analytics = analytics;
      _hiddenObjectStoryModel = hiddenObjectStoryModel;
      _controllerFactory = controllerFactory;
      _hiddenObjectDynamicAssetsProvider = hiddenObjectDynamicAssetsProvider;
      _featureProvider = featureProvider;
      _eventAggregator = eventAggregator;
      _randomProvider = randomProvider;
    }

    /// <summary>
    /// Miss-click limits come from dynamic config. The threshold handler is detached in OnStop and
    /// the aggregator hint-offer handler in OnDispose.
    /// </summary>
    protected override void OnInitialize() {
      _missClickHandler.Configure(_dynamicConfig.Get<int>("hidden_object:missclick_maximum_number"),
                                  _dynamicConfig.Get<float>("hidden_object:missclick_time_interval"));
      _missClickHandler.MissClickThresholdReached += ShowTakeItEasyPopup;
      _hintUsedHandler.HighlightHintItem += HighlightHintItem;
      _requestQueue.OnError += () => Complete(HiddenObjectMinigameResult.Error);
      _eventAggregator.ShowHintOffer.Fired += TriggerHintOffer;
    }

    /// <summary>
    /// Handles the aggregator's ShowHintOffer event and runs the same pause, offer and unpause flow
    /// as tapping an empty bulb, with the event's purchase source, in a child view context tied to
    /// StopToken.
    /// </summary>
    private Task TriggerHintOffer(HiddenObjectPurchaseSource source) {
      using (var context = ViewContext.CreateChild(StopToken)) {
        return ShowHintOffer(context, source);
      }
    }

    /// <summary>
    /// The auto hint offer controller is added as a child before preparation starts. Example:
    /// Finished with _shouldShowOffer set gives ShowOffer; Interrupted with the flag set also gives
    /// ShowOffer; Error always stays Error.
    /// </summary>
    protected override async void OnStart() {
      var autoHintOfferController = _controllerFactory.CreateEx<HiddenObjectAutoHintOfferController>().Build();
      AddController(autoHintOfferController);
      var result = await PrepareGameScreen();
      // A result already set elsewhere, such as Error from the request queue, is never
      // overwritten.
      if (!Result.IsCompleted) {
        Complete(result != HiddenObjectMinigameResult.Error && _shouldShowOffer
                   ? HiddenObjectMinigameResult.ShowOffer
                   : result);
      }
    }

    /// <summary>
    /// The overlay covers only the network loading steps. A failed refresh or an empty story info
    /// returns Error before anything is shown.
    /// </summary>
    private async Task<HiddenObjectMinigameResult> PrepareGameScreen() {
      using (OverlayFactory.Show(ViewContext)) {
        if (!await _hiddenObjectService.RefreshStoryModel()) return HiddenObjectMinigameResult.Error;
        _storyAssetsInfo = await _hiddenObjectService.GetStoryInfo();
        if (_storyAssetsInfo.IsEmpty)
          return HiddenObjectMinigameResult.Error;
      }

      if (!IsControllerAlive) return HiddenObjectMinigameResult.Interrupted;

      // The story start video plays only on the very first visit: no items found yet in cycle 1.
      if (_hiddenObjectStoryModel.ItemsFound == 0 && _hiddenObjectStoryModel.CycleNumber == 1)
        await _commandFactory.Get<HiddenObjectShowVideoCommand>().Execute(this, VideoType.StoryStart);

      if (!IsControllerAlive) return HiddenObjectMinigameResult.Interrupted;

      await PrepareModel();

      // A round without items is treated as an error instead of an empty game.
      if (_model.Items.Count == 0) return HiddenObjectMinigameResult.Error;

      if (!IsControllerAlive) return HiddenObjectMinigameResult.Interrupted;

      // The intro result is false when dynamic assets cannot be provided or the controller
      // stopped, and both cases end as Interrupted.
      var introResult = await ShowRoundIntro();
      if (!IsControllerAlive || !introResult.Result) return HiddenObjectMinigameResult.Interrupted;

      _view =
        await _uiFactory.CreateAndInitializeAsync<HiddenObjectGameScreenView>(StopToken);
      if (!IsControllerAlive) return HiddenObjectMinigameResult.Interrupted;

      // This await ends only when the game view closes, which happens through _view.DoClose after
      // round completion or a finished time-up.
      await ShowGameScreen();

      // Passes on a result already set while the screen was shown, for example Error from the
      // request queue; otherwise Finished, or Interrupted once the controller is stopped (an
      // unset result is not waited for: the wait would block the main thread that sets it).
      if (Result.IsCompleted) return Result.Result;
      return IsControllerAlive ? HiddenObjectMinigameResult.Finished : HiddenObjectMinigameResult.Interrupted;
    }

    /// <summary>
    /// The model is loaded under an overlay. ItemFound, RoundCompleted and TimeIsUp are hooked
    /// here, but TimeTick is hooked only in StartRound, so timer updates begin after the server
    /// round starts. RoundStarted is raised with the new model.
    /// </summary>
    private async Task PrepareModel() {
      using (OverlayFactory.Show(ViewContext))
        _model = await _hiddenObjectService.GetRoundModel(true);
      _model.ItemFound += OnItemFound;
      _model.RoundCompleted += OnRoundCompleted;
      _model.TimeIsUp += OnTimeIsUp;
      _eventAggregator.RoundStarted.Raise(_model);
    }

    /// <summary>
    /// Swaps in the model fetched for a time-up retry. All four handlers, TimeTick included, move
    /// to the new model because StartRound already hooked TimeTick on the old one, and the old
    /// model can then no longer call into this controller.
    /// </summary>
    private void UpdateRoundModel(HiddenObjectRoundModel model) {
      _model.ItemFound -= OnItemFound;
      _model.RoundCompleted -= OnRoundCompleted;
      _model.TimeIsUp -= OnTimeIsUp;
      _model.TimeTick -= OnTimerTick;
      _model = model;
      _model.ItemFound += OnItemFound;
      _model.RoundCompleted += OnRoundCompleted;
      _model.TimeIsUp += OnTimeIsUp;
      _model.TimeTick += OnTimerTick;
    }

    /// <summary>
    /// The bulb indicator feature flag decides how the view presents hints. Pulsate is hooked to
    /// the view's per-frame update so the model clock advances, and InitGame runs when the view
    /// reports initialization.
    /// </summary>
    private async Task ShowGameScreen() {
      _view.SetModel(_model,
                     _featureProvider.IsFeatureIdEnabled(GameFeatureString.HiddenObjectBulbIndicator));
      _view.OnUpdate += Pulsate;
      _view.OnInitialized += InitGame;

      await this.ShowPopup(_view);
    }

    /// <summary>
    /// StartGame returns None while the game continues; only a real outcome completes the
    /// controller here.
    /// </summary>
    private async Task InitGame() {
      var result = await StartGame();
      if (!Result.IsCompleted && result != HiddenObjectMinigameResult.None)
        Complete(result);
    }

    /// <summary>
    /// Called every frame while the round runs. It is detached whenever the round is paused,
    /// completed or out of time, and reattached on resume.
    /// </summary>
    private void Pulsate(GameTime time) {
      _model.UpdateTime();
    }

    /// <summary>
    /// The tutorial controller is built on the game view under an overlay and added as a child, so
    /// it stops together with this controller. The returned value tells whether the tutorial was
    /// played.
    /// </summary>
    private async Task<bool> ShowTutorial() {
      HiddenObjectTutorialStarterController tutorialController;
      using (OverlayFactory.Show(ViewContext)) {
        tutorialController = await _controllerFactory.CreateEx<HiddenObjectTutorialStarterController>()
                                                     .WithCanvas(_view)
                                                     .BuildAsync();
        AddController(tutorialController);

      }
      return await tutorialController.Result;
    }

    /// <summary>
    /// Items found during the tutorial are reported to the server only after the round has started,
    /// always with zero miss clicks. Example: two tutorial finds queue found(first), hint use,
    /// found(second); one find queues found(first), hint use.
    /// </summary>
    private void ApplyTutorialChanges() {
      if (_model.FoundInTutorial.Count > 0) {
        AddItemFoundRequest(_model.FoundInTutorial.ElementAt(0), 0);
        AddHintUseRequest();
      }
      if (_model.FoundInTutorial.Count > 1)
        AddItemFoundRequest(_model.FoundInTutorial.ElementAt(1), 0);
    }

    /// <summary>
    /// The server round starts only after the tutorial. The model is unpaused only when the server
    /// confirms, then input is wired and tutorial finds are replayed.
    /// </summary>
    private async Task<HiddenObjectMinigameResult> StartGame() {
      var tutorialPlayed = await ShowTutorial();
      if (!IsControllerAlive) return HiddenObjectMinigameResult.Error;

      using (OverlayFactory.Show(ViewContext)) {
        var started = await _hiddenObjectService.StartRound();
        if (!started)
          return HiddenObjectMinigameResult.Error;
        if (!IsControllerAlive) return HiddenObjectMinigameResult.Interrupted;
        _model.Unpause();
      }

      StartRound();
      if (tutorialPlayed)
        ApplyTutorialChanges();
      return HiddenObjectMinigameResult.None;
    }

    /// <summary>
    /// View input is attached only here, so taps made before the server round started are not
    /// processed.
    /// </summary>
    private void StartRound() {
      _view.OnItemFound += AcknowledgeItemFound;
      _view.OnHintClicked += HintClicked;
      _view.OnMissClicked += HandleMissClick;
      _view.OnHintUsed += HandleHintItem;
      _model.TimeTick += OnTimerTick;
    }

    /// <summary>
    /// UTC timestamps let the handler measure its miss-click time interval.
    /// </summary>
    private void HandleMissClick() {
      _missClickHandler.HandleMissClick(DateTime.UtcNow);
    }

    private void HandleHintItem(string itemId) {
      _hintUsedHandler.Handle(itemId, DateTime.UtcNow);
    }

    /// <summary>
    /// The hint handler decides when an item is highlighted; this method only applies it to the
    /// matching view item.
    /// </summary>
    private void HighlightHintItem(string itemId) {
      _view.GetItem(itemId).UseHint();
    }

    /// <summary>
    /// Stops the clock and hint highlighting, then waits under an overlay for every queued server
    /// request. If the queue failed, it returns silently because OnError has already completed with
    /// Error. After that it shows the reward and story progress popups in order and closes the game
    /// view.
    /// </summary>
    private async void OnRoundCompleted() {
      _view.OnUpdate -= Pulsate;
      _hintUsedHandler.Reset();

      using (OverlayFactory.Show(ViewContext)) {
        if (!await _requestQueue.Wait()) return;
      }

      if (!IsControllerAlive) return;

      using (var viewContext = ViewContext.CreateChild(StopToken)) {
        await ShowAllItemsCollectedPopup(viewContext);
        await ShowStoryProgressPopup(viewContext);
      }

      // Hints used in this attempt or in an earlier timed-out attempt may flag the offer.
      if (_hints.Any() || _hintsUsed)
        ShowOffer();

      _view.DoClose(Unit.Nothing);
    }

    /// <summary>
    /// Freezes the board and waits for queued requests. Unlike round completion, a failed queue
    /// completes with Error here as well, and the time-up flow then runs in a child view context.
    /// </summary>
    private async void OnTimeIsUp() {
      _view.OnUpdate -= Pulsate;
      _view.DisableItems();
      _hintUsedHandler.Reset();

      using (OverlayFactory.Show(ViewContext)) {
        if (!await _requestQueue.Wait()) {
          Complete(HiddenObjectMinigameResult.Error);
          return;
        }

        if (!IsControllerAlive) return;
      }

      if (!IsControllerAlive) return;

      using (var viewContext = ViewContext.CreateChild(StopToken))
        await ShowTimeIsUpPopup(viewContext);
    }

    /// <summary>
    /// Handler for the reward popups' coin event: the reward amount flies out from the given node.
    /// </summary>
    private Task ShowCoinsAnimation(ContainerNode containerNode, double reward) {
      return _commandFactory
        .Get<IShowCoinsFlyFixedAnimationCommand>()
        .Execute(new CoinsFlyFixedAnimationParameters(containerNode, reward));
    }

    /// <summary>
    /// Example: HintsCount 0 sets the flag; HintsCount 2 leaves it unchanged.
    /// </summary>
    private void ShowOffer() {
      if (_model.HintsCount <= 0)
        _shouldShowOffer = true;
    }

    /// <summary>
    /// Refreshes the remaining items and the found counter, for example 3 of 8.
    /// </summary>
    private void OnItemFound() {
      _view.SetCurrentItems(_model.GetItemsToFind());
      _view.SetFoundItemsCount(_model.GetFoundItems().Length, _model.Items.Count);
    }

    /// <summary>
    /// Returns false without showing anything when dynamic assets cannot be provided. The Lucy
    /// image is optional, and the intro shows the round's item count.
    /// </summary>
    private async Task<OperationResult<bool>> ShowRoundIntro() {
      using (var viewContext = ViewContext.CreateChild(StopToken)) {
        if (!await _hiddenObjectDynamicAssetsProvider.CanProvide() || !IsControllerAlive)
          return new OperationResult<bool>(false);
        var lucyStream = await _hiddenObjectDynamicAssetsProvider.GetLucyImageStream(StopToken);
        if (!IsControllerAlive) return new OperationResult<bool>(false);
        var introView = _uiFactory.CreateAndInitialize<HiddenObjectRoundIntroView>();
        introView.Setup(_model.Items.Count);
        if (lucyStream != null)
          introView.SetLucyAssetStream(lucyStream);

        return await this.ShowPopup(introView, viewContext, SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.EmptyShowingBehavior(), StopToken);
      }
    }

    /// <summary>
    /// Each tick first checks whether time ran out, then refreshes time and hints on the view, and
    /// then lets the hint handler highlight items that are due now.
    /// </summary>
    private void OnTimerTick() {
      _model.CheckTimeOver();
      _view.SetTimeLeft(_model.GetTimeLeft(), _model.HintsCount);
      _hintUsedHandler.HighlightHandleItems(DateTime.UtcNow);
    }

    /// <summary>
    /// The local model is updated at once, and the server call is queued. The miss-click count is
    /// read before the reset so the request carries it; for example, three misses then a find sends
    /// 3 and the counter returns to 0.
    /// </summary>
    private void AcknowledgeItemFound(string id) {
      _model.SubmitItemFound(id);
      var missClickCount = _missClickHandler.MissClickCount;
      _missClickHandler.Reset();
      _hintUsedHandler.StopHandling(id);
      AddItemFoundRequest(id, missClickCount);
      _eventAggregator.ItemClicked.Raise(id);
    }

    /// <summary>
    /// Does nothing when no items remain. With no hints, the offer appears only when the bulb
    /// indicator feature is on, and it is not awaited; otherwise one hint is used.
    /// </summary>
    private void HintClicked() {
      var availableItems = _model.GetItemsToFind();
      if (availableItems.IsNullOrEmpty())
        return;
      if (_model.HintsCount <= 0) {
        using (var context = ViewContext.CreateChild(StopToken)) {
          if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.HiddenObjectBulbIndicator))
            return;
          ShowHintOffer(context, HiddenObjectPurchaseSource.BulbIndicator);
        }
      } else {
        UseHint(availableItems);
      }
    }

    /// <summary>
    /// The hint count drops locally before the server call is queued. A random remaining item is
    /// picked and recorded in _hints, all candidate ids are logged, the view is updated, and
    /// HintUsed is raised.
    /// </summary>
    private void UseHint(HiddenObjectRoundItemModel[] availableItems) {
      _model.HintsCount--;
      var index = _randomProvider.GetInt(0, availableItems.Length);
      var id = availableItems.ElementAt(index).Id;
      _hints.Add(id);
      _analytics.LogHintItems(_hiddenObjectStoryModel.StoryId, availableItems.Select(r => r.Id).ToList());
      _view.ShowHint(id);
      _view.SetHintsCount(_model.HintsCount, _featureProvider.IsFeatureIdEnabled(GameFeatureString.HiddenObjectBulbIndicator));
      AddHintUseRequest();
      _eventAggregator.HintUsed.Raise(id);
    }

    /// <summary>
    /// Requires the pause feature. It freezes the round (no clock, items disabled, black overlay),
    /// pauses on the server, shows the offer, unpauses, and merges the model returned after
    /// purchase before restoring the view in reverse order. A failed pause or an empty model
    /// completes with Error.
    /// </summary>
    private async Task ShowHintOffer(IViewContext viewContext, HiddenObjectPurchaseSource source) {
      if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.HiddenObjectsPauseFeature)) return;

      using (OverlayFactory.Show(viewContext)) {
        _view.OnUpdate -= Pulsate;
        _view.DisableItems();
        _view.ToggleBlackOverlay(true);
        var paused = await _hiddenObjectService.PauseMinigame();
        if (!paused) {
          Complete(HiddenObjectMinigameResult.Error);
          return;
        }

        if (!IsControllerAlive) {
          Complete(HiddenObjectMinigameResult.Interrupted);
          return;
        }

        // AutoPo maps to the auto-offer transaction source and trigger; every other source maps to
        // the regular pair.
        var transactionSourceType = source == HiddenObjectPurchaseSource.AutoPo
                                      ? TransactionSourceType.HiddenObjectAutoOffer
                                      : TransactionSourceType.HiddenObjectOffer;
        var feature = source == HiddenObjectPurchaseSource.AutoPo
                        ? FeatureOfferTrigger.FloatingIndicatorAutoPo
                        : FeatureOfferTrigger.FloatingIndicator;
        await _commandFactory.Get<HiddenObjectShowOfferCommand>()
                             .Execute(transactionSourceType, feature, StopToken, true);

        if (!IsControllerAlive) {
          Complete(HiddenObjectMinigameResult.Interrupted);
          return;
        }

        var purchasedModel = await _hiddenObjectService.UnpauseMinigame();
        if (purchasedModel.IsEmpty) {
          Complete(HiddenObjectMinigameResult.Error);
          return;
        }

        if (!IsControllerAlive) {
          Complete(HiddenObjectMinigameResult.Interrupted);
          return;
        }

        _model.UpdateModel(purchasedModel);
        _view.SetHintsCount(_model.HintsCount, _featureProvider.IsFeatureIdEnabled(GameFeatureString.HiddenObjectBulbIndicator));
        _view.SetTimeLeft(_model.GetTimeLeft(), _model.HintsCount, true);
        _view.EnableItems();
        _view.ToggleBlackOverlay(false);
        _view.OnUpdate += Pulsate;
        _model.Unpause();
        _eventAggregator.HintsPurchased.Raise(_model.HintsCount);
      }
    }

    /// <summary>
    /// Reached when the miss-click handler's threshold fires: input is blocked and the event is
    /// logged.
    /// </summary>
    private void ShowTakeItEasyPopup() {
      _view.ActivateClickBlocker();
      _analytics.LogTakeItEasyPopupAppearanceEvent(_hiddenObjectStoryModel.StoryId);
    }

    /// <summary>
    /// Waits for the round end model, where null completes with Error, then shows base prize, time
    /// bonus and item count. The coin handler is detached after the modal closes, and the popup is
    /// disposed by the using block.
    /// </summary>
    private async Task ShowAllItemsCollectedPopup(IViewContext viewContext) {
      HiddenObjectRoundEndModel roundEndModel;
      using (OverlayFactory.Show(viewContext)) {
        roundEndModel = await _model.WaitForRoundEndModelAsync(StopToken);
      }

      if (!IsControllerAlive) return;
      if (roundEndModel == null) {
        Complete(HiddenObjectMinigameResult.Error);
        return;
      }

      using (var popup = UIFactory.CreateAndInitialize<HiddenObjectAllItemsFoundPopup>()) {
        popup.Setup(roundEndModel.RoundReward.BasePrize,
                    roundEndModel.RoundReward.BonusByTime,
                    _model.Items.Count);
        popup.OnCoinsRecieve += ShowCoinsAnimation;
        await viewContext.ShowModal(popup, StopToken, SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.EmptyShowingBehavior());
        popup.OnCoinsRecieve -= ShowCoinsAnimation;
      }
    }

    /// <summary>
    /// The time-up child controller decides the outcome. Success retries: hints carry over into
    /// _hintsUsed, a fresh round model is fetched and swapped in, the server round restarts, and
    /// timing resumes. Finished ends the game on the server and shows story progress. Error
    /// completes with Error, and any other result changes nothing.
    /// </summary>
    private async Task ShowTimeIsUpPopup(IViewContext viewContext) {
      var result = await this
                          .CreateAndAddController<HiddenObjectTimeIsUpController, HiddenObjectMinigameResult>(
                              _controllerFactory, OverlayFactory,
                              c =>
                                c.WithRoundModel(_model), viewContext: viewContext
                            );

      switch (result.Result) {
        case HiddenObjectMinigameResult.Success:
          using (OverlayFactory.Show(ViewContext)) {
            if (_hints.Any()) {
              _hintsUsed = true;
              _hints.Clear();
            }
            var updateResult = await _hiddenObjectService.GetRoundModel(true);
            if (!IsControllerAlive) return;
            UpdateRoundModel(updateResult);
            var started = await _hiddenObjectService.StartRound();
            if (!started)
              Complete(HiddenObjectMinigameResult.Error);
            if (!IsControllerAlive) Complete(HiddenObjectMinigameResult.Interrupted);

            _view.SetTimeLeft(updateResult.GetTimeLeft(), updateResult.HintsCount);
            _view.EnableItems();
            _view.OnUpdate += Pulsate;
            _model.Unpause();
          }
          break;
        case HiddenObjectMinigameResult.Finished:
          using (OverlayFactory.Show(ViewContext)) {
            var finishResult = await _hiddenObjectService.FinishGame();
            if (!IsControllerAlive) return;
            finishResult.ApplyToModel(_model);
            if (!finishResult.IsSuccessfull()) {
              Complete(HiddenObjectMinigameResult.Error);
              break;
            }
          }

          await ShowStoryProgressPopup(viewContext);
          if (!IsControllerAlive) break;
          ShowOffer();
          _view.DoClose(Unit.Nothing);
          break;
        case HiddenObjectMinigameResult.Error:
          Complete(HiddenObjectMinigameResult.Error);
          break;
      }
    }

    /// <summary>
    /// Loads the round end model and the image assets under one overlay, then builds the popup. A
    /// null model or unavailable assets complete with Error.
    /// </summary>
    private async Task ShowStoryProgressPopup(IViewContext viewContext) {
      HiddenObjectRoundEndModel roundEndModel;
      Stream imageStream;
      Stream lucyStream;
      int newItemsCount;
      using (OverlayFactory.Show(viewContext)) {
        roundEndModel = await _model.WaitForRoundEndModelAsync(StopToken);
        if (!IsControllerAlive) return;
        if (roundEndModel == null) {
          Complete(HiddenObjectMinigameResult.Error);
          return;
        }

        var canProvide = await _hiddenObjectDynamicAssetsProvider.CanProvide();
        if (!IsControllerAlive) return;
        if (!canProvide) {
          Complete(HiddenObjectMinigameResult.Error);
          return;
        }

        imageStream = await _hiddenObjectDynamicAssetsProvider
                            .GetCustomRewardImageStream(roundEndModel.Story.CycleNumber, StopToken);
        lucyStream = await _hiddenObjectDynamicAssetsProvider.GetLucyImageStream(StopToken);
      }
      if (!IsControllerAlive) return;
      // Counts items newly found in this round for the progress popup.
      newItemsCount = _model.GetFoundNewItems().Length;

      using (var popup = _uiFactory.CreateAndInitialize<HiddenObjectStoryFinishPopup>()) {
        popup.Setup(roundEndModel.Story, newItemsCount);
        // The custom reward image is used only when the story reward has no positive slotocards
        // value.
        if (roundEndModel.Story.Reward.SlotocardsReward <= 0 && imageStream != null)
          popup.SetCustomRewardAssetStream(imageStream);
        if (lucyStream != null)
          popup.SetLucyAssetStream(lucyStream);
        popup.ShowStoryVideo += ShowStoryEndVideo;
        popup.OnCoinsRecieve += ShowCoinsAnimation;
        await viewContext.ShowModal(popup, StopToken, SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.EmptyShowingBehavior());
        popup.ShowStoryVideo -= ShowStoryEndVideo;
        popup.OnCoinsRecieve -= ShowCoinsAnimation;
      }
    }

    private Task ShowStoryEndVideo() {
      return _commandFactory.Get<HiddenObjectShowVideoCommand>().Execute(this, VideoType.StoryEnd);
    }

    /// <summary>
    /// The lambda runs later, in queue order, so the hinted flag reflects _hints at execution time.
    /// It returns false for an unsuccessful result or a stopped controller, and that value is the
    /// request's outcome in the queue.
    /// </summary>
    private void AddItemFoundRequest(string itemId, int missClickCount) {
      _requestQueue.Add(async () => {
        var result = await _hiddenObjectService.AcknowledgeItemFound(itemId, missClickCount,
                                                                     _hints.Contains(itemId));
        if (!IsControllerAlive) return false;
        result.ApplyToModel(_model);

        return result.IsSuccessfull();
      });
    }

    /// <summary>
    /// The server's hint-use result is passed straight on as the queue outcome.
    /// </summary>
    private void AddHintUseRequest() {
      _requestQueue.Add(async () => await _hiddenObjectService.UseHint());
    }

    /// <summary>
    /// Both null checks are needed because a stop can arrive before the model or view was created.
    /// </summary>
    protected override void OnStop() {
      if (_model != null) {
        _model.RoundCompleted -= OnRoundCompleted;
        _model.ItemFound -= OnItemFound;
        _model.TimeIsUp -= OnTimeIsUp;
        _model.TimeTick -= OnTimerTick;
      }

      if (_view != null) {
        _view.OnUpdate -= Pulsate;
        _view.OnHintClicked -= HintClicked;
        _view.OnMissClicked -= HandleMissClick;
        _view.OnItemFound -= AcknowledgeItemFound;
        _view.OnHintUsed -= HandleHintItem;
      }
      _missClickHandler.MissClickThresholdReached -= ShowTakeItEasyPopup;
    }

    /// <summary>
    /// The aggregator subscription is removed only here, so it is not dropped by a stop that comes
    /// before disposal.
    /// </summary>
    protected override void OnDispose() {
      _eventAggregator.ShowHintOffer.Fired -= TriggerHintOffer;
      _view.DisposeIfNotNull();
    }
  }
}
