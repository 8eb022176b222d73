/*
 * Builds a regular multiple-choice question popup. PreloadAssets stores the resource id and model
 * and starts CreateQuestion. That task waits for the remote assets under the tag, resumes on the
 * game thread, then fetches every choice text at the same time and needs at least two non-empty
 * texts. CreateView creates the popup and its presenter, loads an optional background image, sets
 * the question text and adds one answer button for each non-empty choice, with lock and price
 * states taken from its purchase rules. Every await is followed by a check of the dispose token.
 * On failure or disposal the popup is released and null is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Threading;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.Factory;
using SF.Common.View;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Stories.Dto.Service;
using BRITEVEX.Stories.Factory.Question;
using BRITEVEX.Stories.Model.CutScene;
using BRITEVEX.Stories.Presenters.Common;
using BRITEVEX.Stories.Presenters.Common.Views;
using BRITEVEX.Stories.Views.Common;
using XLog;

namespace BRITEVEX.Stories.Factory.Question
{
    public class StoryRegularQuestionCreator: IStoryQuestionCreator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("StoryRegularQuestionCreator");
        /// <summary>
        /// Asset name passed with each choice's AssetId when its text is looked up.
        /// </summary>
        public const string ChoiceAssetName = "choice";
        /// <summary>
        /// A question whose non-empty choice texts number fewer than this is not shown.
        /// </summary>
        private const int MinChoiceAmount = 2;
        private readonly IUIFactory _uiFactory;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IWebImageNodeProvider _webImageNodeProvider;
        private readonly Game _game;
        private readonly CancellationTokenSource _disposeToken;
        /// <summary>
        /// Pipeline started by PreloadAssets and awaited by GetQuestion.
        /// </summary>
        private Task<IStoriesQuestion> _choicesLoading;
        /// <summary>
        /// Read by every stage for the question text, the choices, the background URL and the
        /// flames balance.
        /// </summary>
        private StoryCutSceneModel _cutSceneModel;    
	    /// <summary>
	    /// Held so Dispose can release a popup that has not been handed out yet.
	    /// </summary>
	    private StoryQuestionPopup _questionNode;
        private int _resourceId;

        public StoryRegularQuestionCreator(IUIFactory uiFactory, IDynamicAssetsService dynamicAssetsService, IPresenterFactory presenterFactory, 
            IRemoteAssetsHandler remoteAssetsHandler, IWebImageNodeProvider webImageNodeProvider, Game game)
		{
            _uiFactory = uiFactory;
			_dynamicAssetsService = dynamicAssetsService;
			_presenterFactory = presenterFactory;
			_remoteAssetsHandler = remoteAssetsHandler;            
	        _webImageNodeProvider = webImageNodeProvider;
            _game = game;
            _disposeToken = new CancellationTokenSource();
		}

	    public void PreloadAssets(string tag, int resourceId, StoryCutSceneModel cutSceneModel)
	    {
	        _resourceId = resourceId;
            _cutSceneModel = cutSceneModel;
	        _choicesLoading = CreateQuestion(tag);
	    }

	    public async Task<IStoriesQuestion> GetQuestion()
	    {
	        var question = await _choicesLoading;

            if (_disposeToken.IsCancellationRequested)
                return null;

	        // The popup now belongs to the caller, so Dispose of the creator leaves it alone.
	        _questionNode = null;
		    
            return question;
	    }
        
        // <inheritdoc />
        public void Dispose()
        {
            // The failure paths in CreateView dispose the popup without clearing this field, so
            // IsDisposed prevents a second disposal.
            if (_questionNode != null && !_questionNode.IsDisposed)
            {
                _questionNode.Dispose();
            }

            _disposeToken.Cancel();
            _disposeToken.Dispose();
        }

        private async Task<IStoriesQuestion> CreateQuestion(string tag)
        {
            var succeed = await _remoteAssetsHandler.RequestAndWait(tag, _disposeToken.Token, _remoteAssetsHandler.DefaultDownloadTimeout);
            
            Log.Info("Switch to Game thread");
            await _game.GameThreadEnvironment.To();
            
            if (!succeed)
            {
                Log.Error("Failed to load question asset");
                return null;
            }
            
            if (_disposeToken.IsCancellationRequested)
                return null;

            // Null means the pipeline was cancelled or there were too few usable choices.
            var choicesTexts = await GetChoicesTexts();

            if (_disposeToken.IsCancellationRequested || choicesTexts == null)
                return null;

            return await CreateView(choicesTexts);
        }

        private async Task<IStoriesQuestion> CreateView(string[] choicesTexts)
        {
            _questionNode = await _uiFactory.CreateAsync<StoryQuestionPopup, SceneResourcePathPatternAttribute>(true, _resourceId, _disposeToken.Token);

            if (_disposeToken.IsCancellationRequested || _questionNode == null)
            {
                _questionNode?.Dispose();
                return null;
            }

            var questionPresenter = _presenterFactory.Create<StoriesQuestionPresenter, IStoriesQuestionView>(_questionNode);

            // An empty URL means the question has no background and the image load is skipped.
            if (_cutSceneModel.Question.BackgroundImageUrl != string.Empty)
            {
                var background =
                    await _webImageNodeProvider.GetNodeWithImage(_cutSceneModel.Question.BackgroundImageUrl,
                        _disposeToken.Token, TimeSpan.FromSeconds(_remoteAssetsHandler.DefaultDownloadTimeout));

                // On cancellation, both the loaded background and the popup are released because
                // neither has been handed out.
                if (_disposeToken.IsCancellationRequested)
                {
                    background.DisposeIfNotNull();
                    _questionNode.Dispose();
                    return null;
                }
                    
                // A background that fails to load is logged but does not stop the question from
                // showing.
                if (background != null)
                {
                    questionPresenter.ChangeBackground(background);
                }
                else
                {
                    Log.Error("Failed to load question background");
                }
            }
            
            questionPresenter.SetQuestionText(_cutSceneModel.Question.Question);

            // Buttons are created only after the text is set. A false result means a button failed
            // to create.
            var createButtonsResult = await CreateButtons(choicesTexts, questionPresenter);

            if (_disposeToken.IsCancellationRequested)
            {
                _questionNode.Dispose();
                return null;
            }

            if (!createButtonsResult)
            {
                _questionNode.Dispose();
                return null;
            }

            return questionPresenter;
        }

        private async Task<string[]> GetChoicesTexts()
        {
            // Tasks are kept in choice order, so index i of the text array matches Choices[i],
            // which CreateButtons depends on.
            var tasks = new List<Task<string>>();

            foreach (var choice in _cutSceneModel.Question.Choices)
            {
                var task = _dynamicAssetsService.GetTextAssetWithCache(choice.AssetId, ChoiceAssetName, _disposeToken.Token);
                tasks.Add(task);
            }

            // If any lookup faults, this await throws and the exception reaches GetQuestion.
            await Task.WhenAll(tasks);

            if (_disposeToken.IsCancellationRequested)
            {
                return null;
            }

            // Result does not block here because WhenAll has already completed every task.
            var choicesTexts = tasks.Select(t => t.Result).ToArray();
            // Example: texts "A", "", "B" count 2 and pass; "A", "", "" count 1 and the question
            // is rejected.
            var validChoicesCount = choicesTexts.Count(c => !string.IsNullOrEmpty(c));
            if (validChoicesCount < MinChoiceAmount)
            {
                Log.Error($"Not enough choices to show question validChoicesCount: {validChoicesCount}");
                return null;
            }

            return choicesTexts;
        }
        
        private async Task<bool> CreateButtons(string[] choiceTexts, StoriesQuestionPresenter presenter)
        {
            // The length equals the number of choices, so i indexes both the texts and the choice
            // models.
            var elementsAmount = choiceTexts.Length;
            var elements = new List<StoryAnswerButton>(elementsAmount);

            for (var i = 0; i < elementsAmount; i++)
            {
                // Empty texts get no button, but i still advances, so the model lookup below stays
                // aligned.
                if (string.IsNullOrEmpty(choiceTexts[i]))
                    continue;
                
                var element = await
                    _uiFactory.CreateAsync<StoryAnswerButton, SceneResourcePathPatternAttribute>(true, _resourceId, _disposeToken.Token);

                if (element == null || _disposeToken.IsCancellationRequested)
                {
                    // Buttons created so far are released as well, since they have not reached the
                    // presenter.
                    element.DisposeIfNotNull();
                    elements.DisposeAll();
                    return false;
                }

                var choiceModel = _cutSceneModel.Question.Choices[i];

                element.SetText(choiceTexts[i]);
                element.SetChoiceId(choiceModel.Id);

                if (choiceModel.IsPurchasable)
                {
                    // && binds tighter than ||. A choice is locked when it is a gems purchase with
                    // no payment option, or a flames purchase whose rounded price exceeds the
                    // balance. Example: price 4.6 rounds to 5, which locks against a balance of 4
                    // but not against 5. Math.Round rounds halves to even, so 4.5 becomes 4.
                    if (choiceModel.PaymentOption == PaymentPageTemplate.API.Model.PaymentPageTemplateOptionModel.Empty && choiceModel.ConditionType == StoryChoiceConditionType.GemsPurchase ||
                        Math.Round(choiceModel.Price) > _cutSceneModel.FlamesAmount && choiceModel.ConditionType == StoryChoiceConditionType.FlamesPurchase)
                    {
                        element.SetLockedState();
                    }

                    // A price is shown when a payment option exists or the choice costs flames, so
                    // a locked flames choice still shows its price. The int cast drops the
                    // fraction, so 4.6 shows as 4.
                    if (choiceModel.PaymentOption != PaymentPageTemplate.API.Model.PaymentPageTemplateOptionModel.Empty || choiceModel.ConditionType == StoryChoiceConditionType.FlamesPurchase)
                    {
                        element.SetPurchasableState((int)choiceModel.Price);
                    }
                }

                elements.Add(element);
            }

            // Checks all choices, including those skipped for empty text, so one flames choice is
            // enough to show the balance.
            var shouldShowFlamesView =
                _cutSceneModel.Question.Choices.Any(c => c.ConditionType == StoryChoiceConditionType.FlamesPurchase);
            
            if (shouldShowFlamesView)
            {
                presenter.SetFlamesAmount(_cutSceneModel.FlamesAmount);
            }
                
            // The last argument is true only when the player has a positive flames balance.
            presenter.AddButtons(elements.ToArray(), shouldShowFlamesView, _cutSceneModel.FlamesAmount > 0);
            return true;
        }
    }
}
