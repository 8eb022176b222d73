/*
 * Runs one story step as a modal popup. On start it either downloads and builds a cut scene or
 * goes straight to building the question view, then opens the popup once the slot activity service
 * allows it. When the cut scene ends, the question is added to the same popup. An answer may first
 * need a purchase or unlock; it is then sent to the stories service, reward animations play and
 * the popup closes. Closing ends the modal wait, which completes the controller with the stored
 * result, so it stays null on failure. Every await is followed by an IsControllerAlive check,
 * because OnStop may run meanwhile.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Components.MapContent.PageLayouted;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using Monosyne.Utils;
using SF.Common.Controllers.Infra;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Stories.Analytics;
using BRITEVEX.Stories.Command;
using BRITEVEX.Stories.Dto.Service;
using BRITEVEX.Stories.Factory.Question;
using BRITEVEX.Stories.Model.CutScene;
using BRITEVEX.Stories.Model.Extension;
using BRITEVEX.Stories.Model.Service;
using BRITEVEX.Stories.Presenters.Common;
using BRITEVEX.Stories.Presenters.Infra;
using BRITEVEX.Stories.Registration;
using BRITEVEX.Stories.SceneProvider;
using BRITEVEX.Stories.Service;
using BRITEVEX.Stories.Views;
using BRITEVEX.Stories.Views.Common;
using XLog;

namespace BRITEVEX.Stories.Controller
{
    public class StoriesCutSceneController : ControllerWithResultBase<StoryChoiceResultModel>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("StoriesCutSceneController");

        /// <summary>
        /// Remote asset tag and resource index come from the scene provider; they are used both to
        /// download the cut scene and to preload question assets.
        /// </summary>
        private readonly string _assetTag;
        private readonly StoryCutSceneModel _cutSceneModel;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly StoriesService _storiesService;
        private readonly IOverlayFactory _overlayFactory;
        private readonly Game _game;
        private readonly IStoryQuestionCreator _questionCreator;
        private readonly ICommandFactory _commandFactory;
        private readonly IStoriesSlotActivitiesPopupAllowable _slotActivityService;
        private readonly ISlotoStoriesEventStreamLogger _eventStreamLogger;
        private readonly IStoriesSceneProvider _sceneProvider;
        private readonly int _resourceId;

        /// <summary>
        /// Stays null until SetChoice gets a result while the controller is alive; ShowContent
        /// passes whatever it holds to Complete after the popup closes.
        /// </summary>
        private StoryChoiceResultModel _choiceResult;
        private UIControlV3 _cutScene;
        private IStoriesCutScenePresenter _cutScenePresenter;
        private IStoriesQuestion _questionView;
        private StoryPopupContainer _popup;
        /// <summary>
        /// Times how long content takes to become ready, from start or from the end of the cut
        /// scene; it is reset after each log, so a span is logged at most once.
        /// </summary>
        private Stopwatch _loadingStopWatch;
        /// <summary>
        /// Measures time spent viewing; it starts when the popup opens or the question is shown,
        /// and is logged and reset at the end of the cut scene and when an answer is chosen.
        /// </summary>
        private Stopwatch _timeSpentStopWatch;
        /// <summary>
        /// True only when the question has more than one choice; it decides whether the choice
        /// index is logged and which scene type is reported.
        /// </summary>
        private bool _isQuestion;

        public StoriesCutSceneController(StoriesCutSceneControllerParams controllerParams,
                                         StoryQuestionCreatorFactory questionCreatorFactory, ICommandFactory commandFactory,
                                         IRemoteAssetsHandler remoteAssetsHandler, StoriesService storiesService, 
                                         IOverlayFactory overlayFactory, Game game, EventStreamLoggerActivator eventStreamLoggerActivator)
        {
            _cutSceneModel = controllerParams.CutSceneModel;
            _slotActivityService = controllerParams.SlotActivityService;
            _remoteAssetsHandler = remoteAssetsHandler;
            _storiesService = storiesService;
            _overlayFactory = overlayFactory;
            _game = game;
            _eventStreamLogger = eventStreamLoggerActivator.Activator(_cutSceneModel.MachineId);
            _commandFactory = commandFactory;
            _sceneProvider = controllerParams.SceneProvider;
            _resourceId = _sceneProvider.ResourceIndex;
            _assetTag = _sceneProvider.Tag;

            _loadingStopWatch = new Stopwatch();
            _timeSpentStopWatch = new Stopwatch();
            // The creator is picked by question type; it is disposed in OnStop.
            _questionCreator = questionCreatorFactory.GetQuestionCreator(_cutSceneModel.Question.Type);
            _choiceResult = null;
        }

        protected override void OnInitialize()
        {
            
        }

        protected override async void OnStart()
        {
            _popup = new StoryPopupContainer(_game);
            _loadingStopWatch.Start();

            // Without cut scene lines, question assets are preloaded here, because no presenter
            // exists to raise PrepareQuestion.
            if (_cutSceneModel.HasLines())
            {
                await CreateCutScene(_popup);
            }
            else
            {
                _questionCreator.PreloadAssets(_assetTag, _resourceId, _cutSceneModel);
                await CreateQuestion();
            }

            // The controller may have stopped during the awaits above, including the case where
            // CreateCutScene completed it with null.
            if (!IsControllerAlive)
            {
                return;
            }

            if(_slotActivityService.CanBeShown)
            {
                ShowContent();
            }
            else
            {
                // Opening is deferred until the service allows it; ShowContent unsubscribes
                // itself, so it runs at most once.
                _slotActivityService.ShowingAllowed += ShowContent;
            }
        }

        private async void ShowContent()
        {
            // Unsubscribing first means a repeated ShowingAllowed cannot open the popup twice;
            // this is harmless when ShowContent is called directly.
            _slotActivityService.ShowingAllowed -= ShowContent;
            _popup.Opened += OnPopupOpened;
            // The await lasts until the popup closes; every ending path calls _popup.DoClose, and
            // only then does Complete receive _choiceResult.
            await ViewContext.ShowModal(_popup, StopToken, ViewContext.ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior());
            Complete(_choiceResult);
        }

        private void OnPopupOpened()
        {
            // In the question-only case this timer is the only thing started, since the cut scene
            // events need a presenter.
            _timeSpentStopWatch.Start();
            if (_cutScenePresenter != null)
            {
                _eventStreamLogger.LogCutSceneStarted(_cutSceneModel);
                _cutScenePresenter.PlayBgSound();
            }
        }

        private async Task CreateCutScene(StoryPopupContainer popup)
        {
            var task = _remoteAssetsHandler.RequestAndWait(_assetTag, StopToken, _remoteAssetsHandler.DefaultDownloadTimeout);
            bool result = await task;

            Log.Info("Switch to Game thread");

            // The download continuation is moved back to the game thread before any UI object is
            // created or the controller is completed.
            await SwitchContext.To(_game.GameThreadEnvironment, false);
            if (!result)
            {
                Log.Error("Failed to load asset for cut scene");
                Complete(null);
                return;
            }

            if (!IsControllerAlive)
            {
                Log.Info("Controller stopped during asset loading");
                return;
            }

            _cutScene = await _sceneProvider.CreatePopup(StopToken);
            if (!IsControllerAlive)
            {
                Log.Info("Controller stopped during asset creation");
                return;
            }

            // A null control from the provider means creation failed, so the controller ends
            // without a result.
            if (_cutScene == null)
            {
                Log.Info("Failed to create asset for cut scene");
                Complete(null);
                return;
            }

            _cutScenePresenter = _sceneProvider.GetPresenter(_cutScene, _cutSceneModel);
            _cutScenePresenter.PrepareQuestion += PrepareQuestion;
            _cutScenePresenter.CutSceneEnded += OnCutSceneEnded;
            _cutScenePresenter.CutSceneClicked += OnCutSceneClicked;
            // The first line is set up before the presenter is added, so the popup already has
            // content when it opens.
            await _cutScenePresenter.SetupNextLine();

            if (!IsControllerAlive)
            {
                return;
            }

            popup.AddContent(_cutScenePresenter);

            // The loading time is logged as Generic, and the stopwatch is reset so it can later
            // time the question separately.
            if (_loadingStopWatch.IsRunning)
            {
                _eventStreamLogger.LogCutSceneLoadingTime(_cutSceneModel, CutSceneType.Generic, (int)_loadingStopWatch.ElapsedMilliseconds);
                _loadingStopWatch.Reset();
            }
        }

        private void OnCutSceneClicked()
        {
            _eventStreamLogger.LogCutSceneOnClick(_cutSceneModel);
        }

        private void PrepareQuestion()
        {
            // A one-shot handler, so question assets are preloaded once even if the presenter
            // raises the event again.
            _cutScenePresenter.PrepareQuestion -= PrepareQuestion;
            _questionCreator.PreloadAssets(_assetTag, _resourceId, _cutSceneModel);
        }

        /// <summary>
        /// The cut scene stays in the popup until the question raises QuestionShown, which avoids
        /// an empty popup while the question loads.
        /// </summary>
        private async void OnCutSceneEnded(bool isWasSkipped)
        {
            _eventStreamLogger.LogCutSceneFinished(_cutSceneModel, isWasSkipped);
            _cutScenePresenter.CutSceneEnded -= OnCutSceneEnded;
            _cutScenePresenter.CutSceneClicked -= OnCutSceneClicked;
            LogDuration(_timeSpentStopWatch, _eventStreamLogger.LogTimeSpentOnCutScene);
            // The loading stopwatch restarts here, so the question's loading time is measured
            // apart from the cut scene's.
            _loadingStopWatch.Start();
            await CreateQuestion();
        }

        private async Task CreateQuestion()
        {
            _questionView = await _questionCreator.GetQuestion();
            if (!IsControllerAlive)
            {
                return;
            }

            // A null view from the creator triggers a fallback instead of leaving the popup
            // without a question.
            if (_questionView == null)
            {
                HandleQuestionShowingError();
                return;
            }

            // For example, two choices give true (Question or Branching), while a single choice
            // gives false (Generic).
            _isQuestion = _cutSceneModel.Question != null && _cutSceneModel.Question.Choices.Length > 1;
            // This must follow the _isQuestion assignment, because LogDuration reports the type
            // from GetSceneType.
            LogDuration(_loadingStopWatch, _eventStreamLogger.LogCutSceneLoadingTime);
            _questionView.AnswerChosen += OnAnswerChosen;
            _questionView.QuestionShown += RemoveCutScene;
            _popup.AddContent(_questionView);
        }

        /// <summary>
        /// Fallback when no question view exists. A purchasable gems choice is never picked
        /// automatically; the popup closes instead, as it does when no choice is available. Both
        /// paths leave _choiceResult null.
        /// </summary>
        private void HandleQuestionShowingError()
        {
            Log.Info($"Can't show question for step {_cutSceneModel.StepId}");
            
            if (_cutSceneModel.Question.Choices.Any(c => c.IsPurchasable && c.ConditionType == StoryChoiceConditionType.GemsPurchase))
            {
                Log.Error($"Failed to show question with purchasable choice");
                _popup.DoClose(Unit.Nothing);
                return;
            }

            var firstAvailableChoice = _cutSceneModel.GetFirstAvailableChoice();
            if (firstAvailableChoice == null)
            {
                Log.Error($"No available choices to make");
                _popup.DoClose(Unit.Nothing);
                return;
            }

            Log.Error($"Auto choosing choice {firstAvailableChoice.Id}");
            // _questionView is null here, so OnAnswerChosen skips view updates, and SetChoice
            // closes the popup right after storing the result.
            OnAnswerChosen(firstAvailableChoice.Id);
        }

        /// <summary>
        /// The presenter is deleted, but the field stays set, so OnStop still detaches its
        /// handlers. The timer restart covers time spent on the question itself.
        /// </summary>
        private void RemoveCutScene()
        {
            _timeSpentStopWatch.Start();
            if (_cutScenePresenter != null)
            {
                _popup.RemoveContent(_cutScenePresenter, ComponentRemoveMode.DetachAndDelete);
            }
        }

        private async void OnAnswerChosen(string choiceId)
        {
            // After a failed unlock the stopwatch is already reset, so picking again logs no
            // second duration.
            LogDuration(_timeSpentStopWatch, _eventStreamLogger.LogTimeSpentOnCutScene);
            if (_isQuestion)
            {
                var choices = _cutSceneModel.Question.Choices;
                // For choices [a, b, c] and id "b", this logs index 1 of 3; an unknown id gives a
                // null match and IndexOf returns -1.
                _eventStreamLogger.LogCutSceneChoice(_cutSceneModel, Array.IndexOf(choices, choices.FirstOrDefault(c => c.Id == choiceId)), choices.Length);
            }

            if (_questionView != null)
            {
                // Buttons are disabled and the handler detached, so taps are ignored while the
                // unlock or purchase runs.
                _questionView.ChangeButtonActivity(false);
                _questionView.AnswerChosen -= OnAnswerChosen;
            }

            var choiceUnlocked = await UnlockChoice(choiceId);
            if (!IsControllerAlive)
            {
                return;
            }

            // On a failed or cancelled unlock, the handler and buttons are restored so the player
            // can choose again.
            if (!choiceUnlocked && _questionView != null)
            {
                _questionView.AnswerChosen += OnAnswerChosen;
                _questionView.ChangeButtonActivity(true);
                return;
            }

            await SetChoice(choiceId);
        }

        /// <summary>
        /// Returns true at once for a non-purchasable or unknown choice. A flames choice runs the
        /// unlock command, and any other purchasable choice runs the purchase command with its
        /// payment option. On success the flames animation counts down to FlamesAmount minus price,
        /// for example 50 - 20 = 30.
        /// </summary>
        private async Task<bool> UnlockChoice(string choiceId)
        {
            var choice = _cutSceneModel.Question.Choices.TryGetById(choiceId);
            if (choice != null && choice.IsPurchasable)
            {
                var purchasedSuccessfully = choice.ConditionType == StoryChoiceConditionType.FlamesPurchase ?
                    await _commandFactory.Get<StoriesUnlockChoiceForFlamesCommand>().Execute(this, _cutSceneModel.MachineId, _cutSceneModel.StepId, choiceId) :
                    await _commandFactory.Get<StoriesPurchaseChoiceCommand>().Execute(this, _overlayFactory, choice.PaymentOption, _cutSceneModel.MachineId);
                if (!IsControllerAlive)
                {
                    return false;
                }

                if (purchasedSuccessfully)
                {
                    _questionView.HideChoicePurchaseInfo(choiceId);
                    if (choice.ConditionType == StoryChoiceConditionType.FlamesPurchase)
                    {
                        await _questionView.ShowFlamesSpentAnimation(choiceId, _cutSceneModel.FlamesAmount - (int)choice.Price, StopToken);
                    }
                }
                else
                {
                    _questionView.ShowButtonUp(choiceId);
                }
                return purchasedSuccessfully;
            }

            return true;
        }

        private async Task SetChoice(string choiceId)
        {
            // The server result is stored only if the controller is still alive, so a stopped
            // controller never records it.
            var choiceResult = await _storiesService.SetChoice(_cutSceneModel.MachineId, _cutSceneModel.StepId, choiceId);
            if (!IsControllerAlive)
            {
                return;
            }
            _choiceResult = choiceResult;

            // With a null result the popup closes and the controller completes with null; with no
            // view there is nothing to animate.
            if (_choiceResult == null || _questionView == null)
            {
                _popup.DoClose(Unit.Nothing);
                return;
            }

            // The reward animations play one after another in a fixed order (great choice,
            // booster, coins), each followed by an alive check, before the view and then the popup
            // close.
            if (choiceResult.Rewards.Any(r => (long)r.SkuId == (long)SkuId.SlotomaniaGreatChoiceActivation))
            {
                await _questionView.ShowGreatChoiceAnimation(choiceId, StopToken);
            }

            if (!IsControllerAlive)
            {
                return;
            }

            if (choiceResult.Rewards.Any(r => r.SkuId == SkuId.Booster && r.IsBooster(r)))
            {
                await _questionView.ShowBoosterObtained(choiceId, StopToken);
            }

            if (!IsControllerAlive)
            {
                return;
            }

            if (choiceResult.Rewards.Any(r => r.SkuId == SkuId.CombinedResource))
            {
                await _questionView.ShowCoinsObtained(choiceId, StopToken);
            }

            if (!IsControllerAlive)
            {
                return;
            }

            await _questionView.Close(StopToken);

            if (IsControllerAlive)
            {
                _popup.DoClose(Unit.Nothing);
            }
        }

        /// <summary>
        /// Disposes the popup, scene and question creator, and detaches every handler, including
        /// ShowingAllowed for a popup that was never shown.
        /// </summary>
        protected override void OnStop()
        {
            if (_popup != null)
            {
                _popup.Opened -= OnPopupOpened;
                _popup.Dispose();
            }
            _cutScene?.Dispose();
            _questionCreator.Dispose();

            _slotActivityService.ShowingAllowed -= ShowContent;
            if (_cutScenePresenter != null)
            {
                _cutScenePresenter.PrepareQuestion -= PrepareQuestion;
                _cutScenePresenter.CutSceneEnded -= OnCutSceneEnded;
                _cutScenePresenter.CutSceneClicked -= OnCutSceneClicked;
            }

            if (_questionView != null)
            {
                _questionView.QuestionShown -= RemoveCutScene;
                _questionView.AnswerChosen -= OnAnswerChosen;
            }
        }

        protected override void OnDispose()
        {
            
        }

        /// <summary>
        /// Logs only while the stopwatch runs, then resets it, so each timed span is reported once,
        /// with the current scene type.
        /// </summary>
        private void LogDuration(Stopwatch stopwatch, Action<StoryCutSceneModel, CutSceneType, int> action)
        {
            if (stopwatch.IsRunning)
            {
                action(_cutSceneModel, GetSceneType(), (int)stopwatch.ElapsedMilliseconds);
                stopwatch.Reset();
            }
        }

        /// <summary>
        /// For example, three choices with one purchasable give Branching, three with none give
        /// Question, and one choice gives Generic.
        /// </summary>
        private CutSceneType GetSceneType()
        {
            if (!_isQuestion)
            {
                return CutSceneType.Generic;
            }

            return _cutSceneModel.Question.Choices.Any(c => c.IsPurchasable) ? CutSceneType.Branching : CutSceneType.Question;
        }
    }
}
