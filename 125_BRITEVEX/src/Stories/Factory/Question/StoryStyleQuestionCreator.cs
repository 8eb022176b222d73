/*
 * Builds a style-choice question popup in the background so it is ready when asked for.
 * PreloadAssets starts the build and stores its task, and GetQuestion awaits that task, so
 * PreloadAssets must run first. The build waits for the tagged remote assets and moves to the game
 * thread. It then creates the popup and makes one image button for each non-default choice,
 * resolving an image URL and then downloading the image. It wraps the result in a presenter. Every
 * await shares one cancellation source: Dispose cancels it, and each step that sees the
 * cancellation returns null and disposes what it has made so far.
 */
using System;
using System.Collections.Generic;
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
using BRITEVEX.Stories.Model.CutScene;
using BRITEVEX.Stories.Model.Service;
using BRITEVEX.Stories.Presenters.Common;
using BRITEVEX.Stories.Presenters.Common.Views;
using BRITEVEX.Stories.Views.Common;
using XLog;

namespace BRITEVEX.Stories.Factory.Question
{
    public class StoryStyleQuestionCreator : IStoryQuestionCreator
    {
        /// <summary>
        /// Key passed to GetAssetWithCache to resolve a choice's asset id into an image URL.
        /// </summary>
        public const string AssetName = "image";
        /// <summary>
        /// Fewest buttons the popup accepts. For example, three choices with one default leave two
        /// buttons, which passes, but if one image fails only one button is left and the popup is
        /// discarded.
        /// </summary>
        private const int MinChoiceAmount = 2;
        private static readonly Logger Log = XLog.LogManager.Default.GetLogger("StoryToBeContinuedCreator");
        private readonly IPresenterFactory _presenterFactory;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IUIFactory _uiFactory;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IWebImageNodeProvider _webImageNodeProvider;
        private readonly Game _game;

        /// <summary>
        /// Dispose cancels this token, and each await in the build checks it after resuming.
        /// </summary>
        private readonly CancellationTokenSource _disposeTokenSource;

        /// <summary>
        /// Set only by PreloadAssets; GetQuestion awaits it.
        /// </summary>
        private Task<IStoriesQuestion> _creationTask;
        /// <summary>
        /// Held while the build runs so Dispose can release the popup; GetQuestion clears it once
        /// the presenter has been handed out.
        /// </summary>
        private StoryStyleChoicePopup _view;
        /// <summary>
        /// Stored by PreloadAssets and reused for the popup and for every button.
        /// </summary>
        private int _resourceId;

        public StoryStyleQuestionCreator(IRemoteAssetsHandler remoteAssetsHandler, IUIFactory uiFactory,
            IDynamicAssetsService dynamicAssetsService, IPresenterFactory presenterFactory,
            IWebImageNodeProvider webImageNodeProvider, Game game)
        {
            _presenterFactory = presenterFactory;
            _remoteAssetsHandler = remoteAssetsHandler;
            _uiFactory = uiFactory;
            _dynamicAssetsService = dynamicAssetsService;
            _webImageNodeProvider = webImageNodeProvider;
            _game = game;
            _disposeTokenSource = new CancellationTokenSource();
        }

        public void PreloadAssets(string tag, int resourceId, StoryCutSceneModel cutSceneModel)
        {
            _resourceId = resourceId;
            // Started without awaiting; the result is collected later through GetQuestion.
            _creationTask = CreateQuestion(tag, cutSceneModel);
        }

        private async Task<IStoriesQuestion> CreateQuestion(string tag, StoryCutSceneModel cutSceneModel)
        {
            bool assetsLoaded = await _remoteAssetsHandler.RequestAndWait(tag, _disposeTokenSource.Token, _remoteAssetsHandler.DefaultDownloadTimeout);

            Log.Info("Switch to Game thread");
            // The view and button creation below runs after this switch, on the game thread.
            await _game.GameThreadEnvironment.To();

            if (!assetsLoaded)
            {
                Log.Error("Failed to load question asset");
                return null;
            }

            if (_disposeTokenSource.IsCancellationRequested)
            {
                return null;
            }

            _view = await _uiFactory.CreateAsync<StoryStyleChoicePopup, SceneResourcePathPatternAttribute>(true, _resourceId, _disposeTokenSource.Token);

            // A popup created just as Dispose ran is released here, because Dispose may have seen
            // _view still null.
            if (_disposeTokenSource.IsCancellationRequested || _view == null)
            {
                _view?.Dispose();
                return null;
            }

            List<StoryStyleChoiceButton> buttons = new List<StoryStyleChoiceButton>();
            // Stays empty if no choice is flagged default; if several are flagged, the last one
            // wins.
            string defaultId = string.Empty;

            foreach (var choice in cutSceneModel.Question.Choices)
            {
                // The default choice gets no button; only its id reaches the presenter.
                if (choice.IsDefault)
                {
                    defaultId = choice.Id;
                    continue;
                }

                // A failed choice yields null and is skipped, so the popup can end up with fewer
                // buttons than choices.
                var button = await GetChoiceButton(choice);
                if (button != null)
                {
                    buttons.Add(button);
                }

                if (_disposeTokenSource.IsCancellationRequested)
                {
                    break;
                }
            }

            // Buttons already made are disposed with the popup, because nothing else holds them
            // once null is returned.
            if (buttons.Count < MinChoiceAmount || _disposeTokenSource.IsCancellationRequested)
            {
                Log.Error($"Can't create style choice popup, choice count {buttons.Count}, creation canceled: {_disposeTokenSource.IsCancellationRequested}");

                _view.Dispose();
                buttons.DisposeAll();
                return null;
            }

            StoryStyleQuestionPresenter presenter = _presenterFactory.Create<StoryStyleQuestionPresenter, IStoryStyleQuestionView>(_view);
            presenter.SetDefaultChoiceId(defaultId);
            presenter.SetContent(buttons.ToArray(), cutSceneModel.Question.Question);
            return presenter;
        }

        private async Task<StoryStyleChoiceButton> GetChoiceButton(StoryChoiceModel choice)
        {
            // An empty or null URL means the asset could not be resolved and the choice is
            // dropped.
            var imageUrl = await _dynamicAssetsService.GetAssetWithCache<string>(new[] {choice.AssetId}, AssetName, _disposeTokenSource.Token);

            if (_disposeTokenSource.IsCancellationRequested)
            {
                Log.Info($"Canceled loading asset for choice {choice.Id}");
                return null;
            }

            if (string.IsNullOrEmpty(imageUrl))
            {
                Log.Error($"Failed to load asset id {choice.AssetId} for choice {choice.Id}");
                return null;
            }

            // Reuses the remote assets timeout, read as seconds.
            var image = await _webImageNodeProvider.GetNodeWithImage(imageUrl, _disposeTokenSource.Token, TimeSpan.FromSeconds(_remoteAssetsHandler.DefaultDownloadTimeout));

            if (_disposeTokenSource.IsCancellationRequested)
            {
                Log.Info($"Canceled loading image for choice {choice.Id}");
                return null;
            }

            if (image == null)
            {
                Log.Error($"Failed to load image {imageUrl} for choice {choice.Id}");
                return null;
            }

            var button = await _uiFactory.CreateAsync<StoryStyleChoiceButton, SceneResourcePathPatternAttribute>(true, _resourceId, _disposeTokenSource.Token);

            // A button created just before cancellation is disposed on this path, as is its image.
            if (_disposeTokenSource.IsCancellationRequested)
            {
                Log.Info($"Canceled button creation choice {choice.Id}");
                button?.Dispose();
                (image as IDisposable)?.Dispose();
                return null;
            }

            if (button == null)
            {
                Log.Error($"Failed to create button for choice {choice.Id}");
                return null;
            }
            button.SetChoiceId(choice.Id);
            button.SetContent(image);

            return button;
        }

        public async Task<IStoriesQuestion> GetQuestion()
        {
            // Returns null if Dispose ran while the build was pending, even if the build itself
            // succeeded.
            var question = await _creationTask;
            
            if (_disposeTokenSource.IsCancellationRequested)
            {
                return null;
            }

            // Clearing _view passes the popup to the returned presenter, so a later Dispose leaves
            // it alone.
            _view = null;
            return question;
        }

        public void Dispose()
        {
            // Releases a popup that was never handed out, then cancels so a build still in
            // progress stops at its next check.
            _view?.Dispose();
            _disposeTokenSource.Cancel();
            _disposeTokenSource.Dispose();
        }
    }
}
