/*
 * Builds the upgrade-bonus question popup for a cut scene in the background and hands it out on
 * request. PreloadAssets stores the resource id and cut-scene model and starts CreateQuestion,
 * whose task GetQuestion later awaits, so PreloadAssets must run first. CreateQuestion skips the
 * popup when every purchasable choice costs more than FlamesAmount and exactly one choice is free,
 * then waits for the to-be-continued asset tag, resumes on the game thread and calls CreateView,
 * which builds the popup and a presenter set up per choice. A null result means skipped, failed or
 * cancelled.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Threading;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Stories.Model.CutScene;
using BRITEVEX.Stories.Presenters.Common;
using BRITEVEX.Stories.Presenters.Common.Views;
using BRITEVEX.Stories.Registration;
using BRITEVEX.Stories.Views.Common;
using XLog;

namespace BRITEVEX.Stories.Factory.Question
{
    public class StoryUpgradeBonusQuestionCreator : IStoryQuestionCreator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("StoryUpgradeBonusQuestionCreator");

        /// <summary>
        /// Its token is passed to the asset request and popup creation, and each stage checks it
        /// after awaiting and returns null once cancellation is requested.
        /// </summary>
        private readonly CancellationTokenSource _disposeToken;

        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IPresenterFactory _presenterFactory;
        private readonly StoriesSceneActivator _activator;

        private readonly IUIFactory _uiFactory;

        private readonly Game _game;

        private int _resourceId;

        private StoryCutSceneModel _cutSceneModel;

        /// <summary>
        /// Task started by PreloadAssets; it is null until then, so awaiting it in GetQuestion
        /// earlier would throw.
        /// </summary>
        private Task<IStoriesQuestion> _choicesLoading;

        private StoryUpgradeBonusPopup _questionNode;

        public StoryUpgradeBonusQuestionCreator(IRemoteAssetsHandler remoteAssetsHandler, Game game, IUIFactory uiFactory, IPresenterFactory presenterFactory, StoriesSceneActivator activator)
        {
            _game = game;
            _uiFactory = uiFactory;
            _remoteAssetsHandler = remoteAssetsHandler;
            _presenterFactory = presenterFactory;
            _activator = activator;
            _disposeToken = new CancellationTokenSource();
        }

        public async Task<IStoriesQuestion> GetQuestion()
        {
            var question = await _choicesLoading;
            if (_disposeToken.IsCancellationRequested)
            {
                return null;
            }

            // Drops this creator's reference to the popup once the question is about to be
            // returned.
            _questionNode = null;

            return question;
        }

        public void PreloadAssets(string tag, int resourceId, StoryCutSceneModel cutSceneModel)
        {
            _resourceId = resourceId;

            _cutSceneModel = cutSceneModel;

            _choicesLoading = CreateQuestion();
        }

        public void Dispose()
        {
        }

        private async Task<IStoriesQuestion>CreateQuestion()
        {
            // Example: choices priced 50 and 80 with 40 flames and one free choice make every
            // purchase unaffordable with one free choice, so no question is built; with 60 flames
            // the 50 choice is affordable and the popup is built. With no purchasable choices All
            // is true, so a single free choice alone also returns null.
            if (_cutSceneModel.Question.Choices.Where(c => c.IsPurchasable).All(c => (int)c.Price > _cutSceneModel.FlamesAmount) && _cutSceneModel.Question.Choices.Count(c => !c.IsPurchasable) == 1)
            {
                Log.Info("Not enough flames for purchase");
                return null;
            }

            var result = await _remoteAssetsHandler.RequestAndWait(_activator.Activator(_cutSceneModel.MachineId).ToBeContinuedTag, _disposeToken.Token, _remoteAssetsHandler.DefaultDownloadTimeout);

            // Resumes on the game thread so that the popup and its presenter are created there.
            await SwitchContext.To(_game.GameThreadEnvironment, false);

            if (!result)
            {
                Log.Error("Failed to load question asset");
                return null;
            }

            if (_disposeToken.IsCancellationRequested)
            {
                return null;
            }

            return await CreateView();
        }


        private async Task<IStoriesQuestion> CreateView()
        {
            _questionNode = await _uiFactory.CreateAsync<StoryUpgradeBonusPopup, SceneResourcePathPatternAttribute>(true, _resourceId, _disposeToken.Token);
            if (_disposeToken.IsCancellationRequested || _questionNode == null)
            {
                _questionNode?.Dispose();
                return null;
            }

            var presenter = _presenterFactory.Create<StoriesUpgradeBonusPresenter, IStoriesUpgradeBonusView>(_questionNode);
            var choices = _cutSceneModel.Question.Choices;
            presenter.SetFlamesAmount(_cutSceneModel.FlamesAmount);
            presenter.SetChoiceIds(choices.Select(c => c.Id).ToArray());
            for (var index = 0; index < choices.Length; index++)
            {
                if (choices[index].IsPurchasable)
                {
                    // The last argument is true when the price exceeds FlamesAmount, for example a
                    // price of 80 against 60 flames.
                    presenter.ConfigureOption(index, (int)choices[index].Price, _cutSceneModel.FlamesAmount < (int)choices[index].Price);
                }
                else
                {
                    presenter.HideChoicePurchaseInfo(choices[index].Id);
                }
            }
            return presenter;
        }


    }
}
