/*
 * Base for jackpot UI controllers. On start it runs one pipeline: data preparation and asset
 * loading, creating a presenter with its view, setting data, showing the UI, then processing the
 * result. Each step runs only if the previous value passes its check; otherwise a fallback value
 * flows on. When showing is skipped, the result is Error, and the processed value is passed to
 * Complete. Subclasses customize AssetsTag, PrepareData, TrySetData or SetPresenterData, ShowUI
 * and Process.
 */
using System;
using Core;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.SagaJackpot.Enum;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System.Threading.Tasks;
using Core.Utils;
using Core.Storage;
using Monosyne.Ext;
using SF.Common;
using XLog;

namespace BRITEVEX.SagaJackpot.Controller
{
    public abstract class SagaJackpotUIControllerBase<TPresenter, TView, TViewInterface> : ControllerWithResultBase<SagaJackpotViewResult>
        where TView : UIControlV3, TViewInterface
        where TPresenter : PresenterBase<TViewInterface>
        where TViewInterface : class, IPresenterView
    {
        protected abstract Logger Log { get; }

        protected readonly IPresenterFactory PresenterFactory;
        protected readonly IRemoteAssetsHandler AssetsHandler;
        protected TPresenter Presenter;

        /// <summary>
        /// Profiling handle started in OnStart and disposed in ReadyToShow, so the logged time
        /// spans loading up to just before the UI is shown.
        /// </summary>
        private IDisposable _watcher;

        protected SagaJackpotUIControllerBase(IPresenterFactory presenterFactory, IRemoteAssetsHandler assetsHandler)
        {
            PresenterFactory = presenterFactory;
            AssetsHandler = assetsHandler;
        }

        /// <summary>
        /// Both the presenter and its view must exist for later steps to touch the view.
        /// </summary>
        protected bool IsPresenterCreated => Presenter != null && Presenter.View != null;

        /// <summary>
        /// An empty tag means no remote assets, and RequestAssets completes with true at once.
        /// </summary>
        protected virtual string AssetsTag => string.Empty;

        protected abstract Task<OperationResult<SagaJackpotViewResult>> ShowUI();

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            _watcher = StopwatchHelper.Profile($"Show view {typeof(TView).Name}", s => Log.Info(s));

            // Started before PrepareData so both run at the same time. The chain only awaits this
            // task if PrepareData returned true; otherwise false is passed on.
            var assetsTask = RequestAssets();

            // Failure trace: PrepareData false gives assets false, WereAssetsLoaded logs and
            // returns false, and the presenter step is skipped with null. PresenterCreated and
            // then ReadyToShow fail too, so ShowUI is skipped and Error reaches ProcessResult.
            var result = await Observable.FromAsync(PrepareData)
                .ThenIfTrue(() => assetsTask, false, StopToken)
                .ThenIf(WereAssetsLoaded, CreatePresenter, default(TPresenter), StopToken)
                .ThenIf(PresenterCreated, TrySetData, false, StopToken)
                .ThenIf(ReadyToShow, ShowUI, new OperationResult<SagaJackpotViewResult>(SagaJackpotViewResult.Error), StopToken)
                .Then(ProcessResult, StopToken);

            Complete(result);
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

            return AssetsHandler.RequestAndWait(AssetsTag, StopToken);
        }

        private bool WereAssetsLoaded(bool isAssetsLoaded)
        {
            if (!isAssetsLoaded)
            {
                Log.Error("Assets for view failed to load or load process has not been started because of previous step failure");
            }

            return isAssetsLoaded;
        }

        private Task<TPresenter> CreatePresenter()
        {
            return PresenterFactory.CreateWithViewAsync<TPresenter, TView>(StopToken);
        }

        /// <summary>
        /// Stores the presenter even when null or viewless, so Presenter may stay null after a
        /// failed creation.
        /// </summary>
        private bool PresenterCreated(TPresenter presenter)
        {
            Presenter = presenter;
            return IsPresenterCreated;
        }

        protected virtual Task<bool> TrySetData()
        {
            SetPresenterData();
            return Task.FromResult(true);
        }

        protected virtual void SetPresenterData()
        {
        }

        /// <summary>
        /// Disposes the profiler on every path, whether or not showing will proceed.
        /// </summary>
        private bool ReadyToShow(bool isDataSet)
        {
            _watcher.DisposeIfNotNull();
            return isDataSet && IsPresenterCreated;
        }

        private Task<SagaJackpotViewResult> ProcessResult(OperationResult<SagaJackpotViewResult> result)
        {
            // An uncompleted operation maps to the enum's default (zero) value, not to its Result.
            var viewResult = result.IsCompleted ? result.Result : default(SagaJackpotViewResult);
            return Process(viewResult);
        }

        protected virtual Task<SagaJackpotViewResult> Process(SagaJackpotViewResult viewResult)
        {
            return Task.FromResult(viewResult);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
           // Disposing the presenter's view container tears down the created view; nothing happens
           // if creation failed.
           Presenter?.ViewContainer?.DisposeIfNotNull();
        }
    }
}
