/*
 * Base for dashes views that are shown by other code. On start it runs PrepareData, loads the
 * AssetsTag remote assets when one is set, creates the presenter with its TView view and sets
 * data. It then calls ProcessView only when data was set and the view exists. Unlike the popup
 * base, it shows nothing itself and has no result. Subclasses override PrepareData, AssetsTag,
 * TrySetData or SetViewData and ProcessView, and Presenter is kept for disposal.
 */
using System.Threading.Tasks;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Controllers.Infra;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Dashes.Common.Controller
{
    public abstract class DashesViewControllerBase<TPresenter, TView, TViewInterface> : ControllerBase
        where TPresenter : PresenterBase<TViewInterface>
        where TView : DashesViewBase, TViewInterface
        where TViewInterface : class, IPresenterView
    {
        protected readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(
            $"DashesViewControllerBase<{typeof(TPresenter).Name}, {typeof(TView).Name}>");

        private readonly IRemoteAssetsHandler _assetsHandler;
        protected readonly IPresenterFactory PresenterFactory;
        protected TPresenter Presenter;
        private bool IsViewCreated => Presenter != null && Presenter.View != null;
        protected virtual string AssetsTag => string.Empty;

        protected DashesViewControllerBase(
            IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler)
        {
            PresenterFactory = presenterFactory;
            _assetsHandler = assetsHandler;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // The chain's task is not kept, so OnStart returns at once and the later steps run as
            // the awaited tasks finish.
            Observable.FromAsync(PrepareData)
                .ThenIf(isReady => isReady, RequestAssets, false, StopToken)
                .ThenIf(WasAssetsLoaded, CreateViewPresenter, default(TPresenter), StopToken)
                .ThenIf(ViewCreated, TrySetData, false, StopToken)
                .Then(Process, StopToken);
        }

        protected virtual Task<bool> PrepareData()
        {
            return Task.FromResult(true);
        }

        private Task<bool> RequestAssets()
        {
            if (string.IsNullOrEmpty(AssetsTag))
            {
                return Task.FromResult(true);
            }

            return _assetsHandler.RequestAndWait(AssetsTag, StopToken);
        }

        private bool WasAssetsLoaded(bool isAssetsLoaded)
        {
            if (!isAssetsLoaded)
            {
                Log.Error("Can't load assets for popup");
            }

            return isAssetsLoaded;
        }

        private Task<TPresenter> CreateViewPresenter()
        {
            return PresenterFactory.CreateWithViewAsync<TPresenter, TView>(StopToken);
        }

        /// <summary>
        /// Stores the presenter even when its view is missing, so OnDispose can still dispose its
        /// ViewContainer.
        /// </summary>
        private bool ViewCreated(TPresenter presenter)
        {
            Presenter = presenter;
            return IsViewCreated;
        }

        protected virtual Task<bool> TrySetData()
        {
            SetViewData();
            return Task.FromResult(true);
        }

        protected virtual void SetViewData()
        {
        }

        /// <summary>
        /// Both conditions must hold; for example, TrySetData returning false skips ProcessView
        /// even when a view is in place.
        /// </summary>
        private void Process(bool isDataSet)
        {
            if (!isDataSet || !IsViewCreated)
            {
                return;
            }
            ProcessView();
        }

        protected virtual void ProcessView()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Presenter is null if creation never ran, and then nothing is disposed.
            Presenter?.ViewContainer.DisposeIfNotNull();
        }
    }
}
