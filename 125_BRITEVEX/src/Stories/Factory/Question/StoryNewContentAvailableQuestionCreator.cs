/*
 * Builds the question that tells the player new content is available. PreloadAssets stores the
 * resource id and starts CreateQuestion. The tag argument is ignored: the asset tag comes instead
 * from the scene activator chosen by the cut scene's MachineId. After the assets load, a
 * StoryNewContentAvailable view is created and wrapped in a StoriesNewContentAvailablePresenter
 * that receives the question's choices. GetQuestion awaits that task. A shared
 * CancellationTokenSource lets Dispose stop the pipeline, and the creator owns the view until
 * GetQuestion returns it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Ext;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Stories.Factory.Question;
using BRITEVEX.Stories.Model.CutScene;
using BRITEVEX.Stories.Presenters.Common;
using BRITEVEX.Stories.Presenters.Common.Views;
using BRITEVEX.Stories.Registration;
using BRITEVEX.Stories.Views.Common;
using XLog;

namespace BRITEVEX.Stories.Factory.Question
{
    public class StoryNewContentAvailableQuestionCreator : IStoryQuestionCreator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StoryNewContentAvailableQuestionCreator));
        
        private readonly IUIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        /// <summary>
        /// Cancelled by Dispose, and checked after each await so work that is no longer wanted
        /// returns null.
        /// </summary>
        private readonly CancellationTokenSource _disposeTokenSource;
        /// <summary>
        /// Supplies the per-machine activator whose NewContentTag names the assets to download.
        /// </summary>
        private readonly StoriesSceneActivator _activator;
        private Task<IStoriesQuestion> _creationTask;
        /// <summary>
        /// Held so Dispose can release a view that has not yet been handed out.
        /// </summary>
        private StoryNewContentAvailable _view;
        private int _resourceId;

        public StoryNewContentAvailableQuestionCreator(IUIFactory uiFactory, IPresenterFactory presenterFactory, IRemoteAssetsHandler remoteAssetsHandler, StoriesSceneActivator activator)
        {
            _uiFactory = uiFactory;
            _presenterFactory = presenterFactory;
            _remoteAssetsHandler = remoteAssetsHandler;
            _activator = activator;
            _disposeTokenSource = new CancellationTokenSource();
        }
        
        public void PreloadAssets(string tag, int resourceId, StoryCutSceneModel cutSceneModel)
        {
            // Stored before starting the task because CreateQuestion reads the field when it
            // creates the view.
            _resourceId = resourceId;
            _creationTask = CreateQuestion(cutSceneModel);
        }

        public async Task<IStoriesQuestion> GetQuestion()
        {
            var question = await _creationTask;

            // After Dispose the view held by the creator has already been released, so no question
            // is returned.
            if (_disposeTokenSource.IsCancellationRequested)
                return null;

            // From here on the caller owns the view, and Dispose of the creator no longer touches
            // it.
            _view = null;
            return question;
        }

        public void Dispose()
        {
            // Only a view still owned by the creator is disposed here, before pending awaits are
            // cancelled.
            _view?.Dispose();
            _disposeTokenSource.Cancel();
            _disposeTokenSource.Dispose();
        }

        private async Task<IStoriesQuestion> CreateQuestion(StoryCutSceneModel cutSceneModel)
        {
            // Unlike the other creators, this one does not switch to the game thread before
            // creating the view.
            var isAssetsLoaded = await _remoteAssetsHandler.RequestAndWait(_activator.Activator(cutSceneModel.MachineId).NewContentTag, 
                        _disposeTokenSource.Token, _remoteAssetsHandler.DefaultDownloadTimeout);
            // A failed download and a disposal during the wait are logged together and both end
            // with null.
            if (!isAssetsLoaded || _disposeTokenSource.IsCancellationRequested)
            {
                Log.Error($"Question creation stopped isAssetsLoaded = {isAssetsLoaded}, creator disposed = {_disposeTokenSource.IsCancellationRequested}");
                return null;
            }
            
            _view = await _uiFactory.CreateAsync<StoryNewContentAvailable, SceneResourcePathPatternAttribute>(true, _resourceId, _disposeTokenSource.Token);

            // A view that arrives after Dispose is released here, because Dispose ran while the
            // field was still null.
            if (_disposeTokenSource.IsCancellationRequested || _view == null)
            {
                Log.Error($"Question creation stopped _view isNull = {_view == null}, creator disposed = {_disposeTokenSource.IsCancellationRequested}");
                _view?.Dispose();
                return null;
            }
                
            // Only the choice list of the cut scene reaches the presenter, not the whole model.
            return _presenterFactory.CreateWithParameters<StoriesNewContentAvailablePresenter, IStoriesNewContentAvailableView>(_view, cutSceneModel.Question.Choices);
        }
    }
}
