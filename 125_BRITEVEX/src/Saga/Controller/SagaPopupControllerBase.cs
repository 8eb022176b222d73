/*
 * Runs a popup's lifecycle for subclasses, from optional remote asset loading through presenter
 * and view creation, data setup and showing, and completes the controller with the popup's result.
 * OnStart builds one chain: PrepareData runs, then the asset request started just before it is
 * awaited, then the presenter is created, its data is set, the view is shown and the result is
 * processed. Private guard methods sit between the steps and decide whether the next step runs.
 * Subclasses customize the chain through AssetsTag, PrepareData, TrySetData or SetPopupData,
 * ShowingBehaviour and Process.
 */
using System;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using Core.Storage;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.Saga.Controller
{
    public abstract class SagaPopupControllerBase<TPresenter, TPopup, TPopupInterface> : 
        ControllerWithResultBase<SagaPopupResult> 
            where TPresenter : PresenterBase<TPopupInterface>
            where TPopup : PopupV3<SagaPopupResult>, TPopupInterface 
            where TPopupInterface : class, IPresenterView
    {
        protected readonly IPresenterFactory PresenterFactory;
        protected readonly IRemoteAssetsHandler AssetsHandler;

        protected TPresenter Presenter;
        /// <summary>
        /// Profiling handle started in OnStart and disposed in ReadyToShow, so the logged time
        /// covers preparation, loading and creation but not the time the popup stays on screen.
        /// </summary>
        private IDisposable _watcher;

        protected abstract Logger Log { get; }

        protected SagaPopupControllerBase(IPresenterFactory presenterFactory, IRemoteAssetsHandler assetsHandler)
        {
            PresenterFactory = presenterFactory;
            AssetsHandler = assetsHandler;
        }

        /// <summary>
        /// True only when a presenter exists and it has a view; it is checked after creation and
        /// again before showing.
        /// </summary>
        protected bool IsPopupCreated => Presenter?.View != null;

        /// <summary>
        /// An empty tag means no assets are requested and RequestAssets returns an already
        /// completed true.
        /// </summary>
        protected virtual string AssetsTag => string.Empty;

        protected virtual IShowingBehavior<AbstractNode> ShowingBehaviour => SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior();

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            _watcher = StopwatchHelper.Profile($"Show view {typeof(TPopup).Name}", s => { Log.Info(s); });

            // The asset request starts before PrepareData, so loading overlaps data preparation;
            // its result is awaited only after PrepareData returns true.
            Task<bool> assetsTask = RequestAssets();

            SagaPopupResult result = await Observable
                .FromAsync(PrepareData)
                .ThenIfTrue(() => assetsTask, false, StopToken)
                .ThenIf(WereAssetsLoaded, CreatePopupPresenter, default(TPresenter), StopToken)
                .ThenIf(PopupCreated, TrySetData, false, StopToken)
                .ThenIf(ReadyToShow, ShowPopup, new OperationResult<SagaPopupResult>(), StopToken)
                .Then(ProcessPopupResult, StopToken);

            Complete(result);
        }

        protected virtual Task<bool> PrepareData() => Task.FromResult(true);

        private Task<bool> RequestAssets()
        {
            if (string.IsNullOrEmpty(AssetsTag))
                return Task.FromResult(true);

            return AssetsHandler.RequestAndWait(AssetsTag, StopToken); 
        }

        /// <summary>
        /// A false value here can come from a failed load or from PrepareData returning false,
        /// which is why the message covers both cases.
        /// </summary>
        private bool WereAssetsLoaded(bool isAssetsLoaded)
        {
            if (!isAssetsLoaded)
                Log.Error("Assets for popup failed to load or load process has not been started because of previous step failure");

            return isAssetsLoaded;
        }

        private Task<TPresenter> CreatePopupPresenter() => 
            PresenterFactory.CreateWithViewAsync<TPresenter, TPopup>(StopToken);

        /// <summary>
        /// The presenter is stored even when it has no view, so OnDispose can still release its
        /// view container.
        /// </summary>
        private bool PopupCreated(TPresenter presenter)
        {
            Presenter = presenter;
            return IsPopupCreated;
        }

        protected virtual Task<bool> TrySetData()
        {
            SetPopupData();
            return Task.FromResult(true);
        }

        protected virtual void SetPopupData()
        {
        }

        /// <summary>
        /// Ends profiling before the popup is shown; the popup is shown only if data was set and
        /// the view still exists.
        /// </summary>
        private bool ReadyToShow(bool isDataSet)
        {
            _watcher.DisposeIfNotNull();
            return isDataSet && IsPopupCreated;
        }

        private Task<OperationResult<SagaPopupResult>> ShowPopup() => 
            ViewContext.Show<SagaPopupResult, AbstractNode>((TPopup)Presenter.View, StopToken, ShowingBehaviour);

        private Task<SagaPopupResult> ProcessPopupResult(OperationResult<SagaPopupResult> result)
        {
            // A show that did not complete is mapped to Undefined before Process runs, so Process
            // always receives a value.
            SagaPopupResult popupResult = result.IsCompleted ? result.Result : SagaPopupResult.Undefined;
            return Process(popupResult);
        }

        /// <summary>
        /// Default keeps the popup's result unchanged; overrides can transform it or do follow-up
        /// work before the controller completes.
        /// </summary>
        protected virtual Task<SagaPopupResult> Process(SagaPopupResult popupResult) => Task.FromResult(popupResult);

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Releases the view container of the presenter created by the chain; if no presenter was
        /// stored, nothing is released.
        /// </summary>
        protected override void OnDispose()
        {
            (Presenter as PresenterBase<TPopupInterface>)?.ViewContainer.DisposeIfNotNull();
        }
    }
}
