/*
 * Runs tutorial steps on the game thread. Setup stores the tutorial types and step dependency and
 * marks the handler ready once the service has fetched the tutorials and the remote asset has
 * loaded. Each ShowStep call checks availability, creates the view through the UI factory, shows
 * it through a main presenter that is disposed afterwards, and then tells the service the step was
 * proceeded. Calls to ShowStep before Setup has succeeded return false.
 */
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Src.Utils;
using JetBrains.Annotations;
using SF.Common;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Tutorial.Api.Handler;
using BRITEVEX.Tutorial.Api.Handler.View;
using BRITEVEX.Tutorial.Api.Model;
using BRITEVEX.Tutorial.Handler.Presenter;
using BRITEVEX.Tutorial.Service;
using XLog;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Arena;


namespace BRITEVEX.Tutorial.Handler
{
    public class TutorialHandler: ITutorialHandler
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("TutorialHandler");

        private readonly IOptimizedTutorialService _tutorialService;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IUIFactory _uiFactory;
        private readonly IComponentContext _componentContext;
        private readonly ContainerNode _tutorialContainer;
        /// <summary>
        /// False until Setup finishes with a true result, and it stays false again if a later Setup
        /// fails.
        /// </summary>
        private bool _isReady;
        [NotNull, ItemNotNull]
        private string[] _types = new string[0];
        private TutorialStepsDependency _stepsDependency;

        public TutorialHandler([NotNull] IOptimizedTutorialService tutorialService,
            [NotNull] IRemoteAssetsHandler remoteAssetsHandler,
            [NotNull] IUIFactory uiFactory,
            [NotNull] IComponentContext componentContext,
            [NotNull] Navigator navigator)
        {
            Guard.EnsureThread(Guard.ThreadType.Game, "TutorialHandler must be instantiated in the Game thread");

            _tutorialService = tutorialService;
            _remoteAssetsHandler = remoteAssetsHandler;
            _uiFactory = uiFactory;
            _componentContext = componentContext;
            _tutorialContainer = navigator.Root;
        }

        public async Task<bool> Setup([NotNull] [ItemNotNull] string[] types, TutorialStepsDependency stepsDependency, string asset, CancellationToken token)
        {
            _types = types;
            _stepsDependency = stepsDependency;
            // The tutorials are fetched first and the asset load is chained after them through
            // ThenIfTrue, with false as the fallback result and the token passed along.
            _isReady = await Observable.FromAsync(() => _tutorialService.GetTutorials(types))
                .ThenIfTrue(() => LoadAsset(asset, token), false, token);

            return _isReady;
        }

        public Task<bool> ShowStep<TView>(string tutorialType, int position, CancellationToken token) 
            where TView : TutorialViewBase
        {
            // Steps without data pass a plain object; SetData only forwards it when the view
            // implements ITutorialWithData<object>.
            return ShowStepInternal<TView, object>(tutorialType, position, new object(), token);
        }

        public Task<bool> ShowStepWithData<TView, TData>(string tutorialType, int position, TData data, CancellationToken token)
            where TView : TutorialViewBase, ITutorialWithData<TData>
        {
            return ShowStepInternal<TView, TData>(tutorialType, position, data, token);
        }

        private async Task<bool> ShowStepInternal<TView, TData>(string tutorialType, int position, TData data, CancellationToken token)
            where TView : TutorialViewBase
        {
            Guard.EnsureThread(Guard.ThreadType.Game, "TutorialHandler - step can be shown only in the Game thread");

            if (!CheckTutorialAvailable(tutorialType, position))
            {
                Log.Info($"Step {position} for tutorial '{tutorialType}' not available");
                return false;
            }

            var view = await _uiFactory.CreateAndInitializeAsync<TView>(token);
            // A view created after cancellation is disposed here, since no presenter will take
            // ownership of it.
            if (token.IsCancellationRequested || view == null)
            {
                view.DisposeIfNotNull();
                return false;
            }

            // Disposing the presenter removes the holder and disposes the view tree, even when
            // Show ended early through cancellation.
            using (var mainPresenter = CreateMainPresenter(view))
            {
                mainPresenter.SetData(data);
                // The step is submitted to the service only after Show's task completes.
                await mainPresenter.Show(token).Then(() => SubmitStep(tutorialType));
            }

            // True means the step was started, not that the service accepted it.
            return true;
        }

        private TutorialMainPresenter CreateMainPresenter(TutorialViewBase view)
        {
            var viewParameters = new TypedParameter(typeof(TutorialViewBase), view);
            var containerParameters = new TypedParameter(typeof(ContainerNode), _tutorialContainer);
            var mainPresenter = _componentContext.Resolve<TutorialMainPresenter>(viewParameters, containerParameters);
            return mainPresenter;
        }

        private Task<RewardModel[]> SubmitStep(string tutorialType)
        {
            return _tutorialService.Proceed(tutorialType);
        }

        private Task<bool> LoadAsset(string tag, CancellationToken cancellationToken)
        {
            return _remoteAssetsHandler.RequestAndWait(tag, cancellationToken, _remoteAssetsHandler.DefaultDownloadTimeout);
        }

        protected virtual bool CheckTutorialAvailable([NotNull] string tutorialType, int position)
        {
            // All three must hold, e.g. ready, step 2 available and dependency None shows the
            // step; any other dependency also requires CheckPreviousTutorialsShown.
            return _isReady && _tutorialService.IsStepAvailable(tutorialType, position) &&
                (_stepsDependency == TutorialStepsDependency.None || CheckPreviousTutorialsShown(tutorialType));
        }

        private bool CheckPreviousTutorialsShown(string tutorialType)
        {
            // True only when tutorialType is one of the types given to Setup and the service
            // reports the step at position -1 as available for it.
            foreach (var type in _types)
            {
                if (_tutorialService.IsStepAvailable(tutorialType, -1) && type == tutorialType)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
