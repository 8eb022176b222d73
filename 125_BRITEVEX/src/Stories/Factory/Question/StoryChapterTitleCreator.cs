/*
 * Builds the chapter-title question for a story cut scene. PreloadAssets stores the resource id
 * and starts CreateView, which waits for the remote assets under the given tag, resumes on the
 * game thread, creates a StoryChapterTitle view and wraps it with the cut-scene model in a
 * StoriesChapterTitlePresenter. GetQuestion awaits that task, so PreloadAssets has to run first.
 * One CancellationTokenSource links Dispose to the pipeline: each stage checks it and returns null
 * once it is cancelled. The creator disposes the view itself only until GetQuestion hands it to
 * the caller.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Threading;
using Monosyne.StateMachine;
using Monosyne.Tools;
using Monosyne.Tools.Generator;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Localization.API;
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
    public class StoryChapterTitleCreator: IStoryQuestionCreator
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("StoryChapterTitleCreator");

        private readonly IUIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;    
	    private readonly Game _game;
        /// <summary>
        /// Cancelled by Dispose and passed to every awaited call, so pending downloads and view
        /// creation stop together.
        /// </summary>
        private readonly CancellationTokenSource _disposeToken;
        /// <summary>
        /// Holds the pipeline started by PreloadAssets, which GetQuestion awaits.
        /// </summary>
        private Task<IStoriesQuestion> _creationTask;
        /// <summary>
        /// Kept only so Dispose can release a view that is still being prepared; it is cleared once
        /// the question is handed out.
        /// </summary>
        private StoryChapterTitle _view;
        private int _resourceId;

        public StoryChapterTitleCreator(IUIFactory uiFactory, IPresenterFactory presenterFactory, 
            IRemoteAssetsHandler remoteAssetsHandler, Game game)
		{
            _uiFactory = uiFactory;
			_presenterFactory = presenterFactory;
			_remoteAssetsHandler = remoteAssetsHandler;                        
            _game = game;
            _disposeToken = new CancellationTokenSource();
		}

	    public void PreloadAssets(string tag, int resourceId, StoryCutSceneModel cutSceneModel)
	    {
	        // Stored before the task starts because CreateView reads the field, not a parameter.
	        _resourceId = resourceId;
            _creationTask = CreateView(tag, cutSceneModel);
	    }

	    public async Task<IStoriesQuestion> GetQuestion()
	    {
	        var question = await _creationTask;

            // If Dispose ran during the wait, it has already released the view, so null is
            // returned instead of a presenter over a disposed view.
            if (_disposeToken.IsCancellationRequested)
                return null;

	        // Ownership of the view passes to the caller here, so a later Dispose of the creator
	        // leaves it alone.
	        _view = null;            
		    
            return question;
	    }
                
        // <inheritdoc />
        public void Dispose()
        {
            // Releases the view only while the creator still owns it, then cancels anything still
            // awaiting the token.
            _view.DisposeIfNotNull();
            _disposeToken.Cancel();
            _disposeToken.Dispose();
        }

        private async Task<IStoriesQuestion> CreateView(string tag, StoryCutSceneModel cutSceneModel)
        {
            var succeed = await _remoteAssetsHandler.RequestAndWait(tag, _disposeToken.Token,  _remoteAssetsHandler.DefaultDownloadTimeout);
            
            Log.Info("Switch to Game thread");
            // Everything after this point, including the failure returns, runs on the game thread
            // that the view creation needs.
            await _game.GameThreadEnvironment.To();
            
            if (!succeed)
            {
                Log.Error("Failed to load title asset");
                return null;
            }

            if(_disposeToken.IsCancellationRequested)
                return null;

            _view = await _uiFactory.CreateAsync<StoryChapterTitle, SceneResourcePathPatternAttribute>(true, _resourceId, _disposeToken.Token);            

            if (_view == null)
            {
                Log.Error("Chapter Title creation failed");
                return null;
            }

            // A view that finishes creating after Dispose was never seen by Dispose, so it is
            // released here to avoid leaving it alive.
            if (_disposeToken.IsCancellationRequested)
            {
                Log.Error("Chapter Title creation cancelled");
                _view.Dispose();
                return null;
            }

            // The presenter receives the view and the cut-scene model; this presenter is the
            // question that GetQuestion returns.
            return _presenterFactory.CreateWithParameters<StoriesChapterTitlePresenter, IStoriesChapterTitleView>(_view, cutSceneModel);            
        }
    }
}
