/*
 * Builds the "to be continued" view that ends a story cut scene, in the background. PreloadAssets
 * starts CreateView and stores its task, and GetQuestion awaits it. CreateView waits for the
 * assets under the tag that the activator gives for the cut scene's machine id, then moves to the
 * game thread. It creates the view and tags it with the first choice's id. The view itself is
 * returned as the question. Dispose cancels the token that each await checks, and GetQuestion
 * clears _view so the caller owns it.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Threading;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Stories.Model.CutScene;
using BRITEVEX.Stories.Registration;
using BRITEVEX.Stories.Views.Common;
using XLog;

namespace BRITEVEX.Stories.Factory.Question
{
    public class StoryToBeContinuedCreator : IStoryQuestionCreator
    {
        private static readonly Logger Log = XLog.LogManager.Default.GetLogger("StoryToBeContinuedCreator");
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IUIFactory _uiFactory;
        private readonly Game _game;

        /// <summary>
        /// Cancelled by Dispose; checked after each await in CreateView.
        /// </summary>
        private readonly CancellationTokenSource _disposeTokenSource;
        private readonly StoriesSceneActivator _activator;

        /// <summary>
        /// Set only by PreloadAssets, so GetQuestion must come after it.
        /// </summary>
        private Task<IStoriesQuestion> _creationTask;
        /// <summary>
        /// Held during creation so Dispose can release it; cleared once GetQuestion returns it.
        /// </summary>
        private StoryToBeContinued _view;
        private int _resourceId;

        public StoryToBeContinuedCreator(IRemoteAssetsHandler remoteAssetsHandler, IUIFactory uiFactory, Game game,
            StoriesSceneActivator activator)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
            _uiFactory = uiFactory;
            _game = game;
            _activator = activator;
            _disposeTokenSource = new CancellationTokenSource();
        }

        public async Task<IStoriesQuestion> GetQuestion()
        {
            var question = await _creationTask;

            // Returns null if Dispose ran while the build was pending.
            if (_disposeTokenSource.IsCancellationRequested)
            {
                return null;
            }

            // Ownership of the view moves to the caller, so Dispose no longer disposes it.
            _view = null;
            return question;
        }

        public void PreloadAssets(string tag, int resourceId, StoryCutSceneModel cutSceneModel)
        {
            _resourceId = resourceId;
            // Not awaited; the tag argument is unused, and the tag comes from the activator
            // instead.
            _creationTask = CreateView(cutSceneModel);
        }

        private async Task<IStoriesQuestion> CreateView(StoryCutSceneModel cutSceneModel)
        {
            // The asset tag depends on the cut scene's machine id.
            bool assetsLoaded = await _remoteAssetsHandler.RequestAndWait(_activator.Activator(cutSceneModel.MachineId).ToBeContinuedTag, _disposeTokenSource.Token, _remoteAssetsHandler.DefaultDownloadTimeout);

            Log.Info("Switch to Game thread");
            await _game.GameThreadEnvironment.To();

            if (!assetsLoaded || _disposeTokenSource.IsCancellationRequested)
            {
                Log.Info($"Question creation stopped assetsLoaded = {assetsLoaded}, creator disposed = {_disposeTokenSource.IsCancellationRequested}");
                return null;
            }

            _view = await _uiFactory.CreateAsync<StoryToBeContinued, SceneResourcePathPatternAttribute>(true, _resourceId, _disposeTokenSource.Token);

            // A view created just as Dispose ran is released here, because Dispose may have seen
            // _view still null.
            if (_disposeTokenSource.IsCancellationRequested)
            {
                _view?.Dispose();
                Log.Info("Question creation stopped after scene creation");
                return null;
            }

            if (_view == null)
            {
                Log.Info("Question creation failed to create scene");
                return null;
            }
                
            // The view reports the first choice's id; no other choice is read.
            _view.SetChoiceId(cutSceneModel.Question.Choices[0].Id);

            return _view;
        }

        public void Dispose()
        {
            _view.DisposeIfNotNull();
            _disposeTokenSource.Cancel();
            _disposeTokenSource.Dispose();
        }
    }
}
