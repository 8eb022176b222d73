/*
 * Base for dashes popups. On start it runs PrepareData, loads the AssetsTag remote assets when one
 * is set, creates the presenter with its TPopup view, sets data, shows the view through
 * ViewContext and passes the shown result through Process into Complete. Each ThenIf step pairs a
 * predicate on the previous result with a fallback of that step's result type: false, a null
 * presenter or an empty OperationResult. Subclasses override PrepareData, AssetsTag, TrySetData or
 * SetPopupData, ShowingBehaviour and Process, and the Presenter field links creation, showing and
 * disposal.
 */
using System;
using System.Threading.Tasks;
using Core;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Dashes.Common.Controller
{
    public abstract class DashesPopupControllerBase<TPresenter, TPopup, TPopupInterface> :
        ControllerWithResultBase<DashesPopupResult>
        where TPresenter : PresenterBase<TPopupInterface>
        where TPopup : PopupV3<DashesPopupResult>, TPopupInterface
        where TPopupInterface : class, IPresenterView
    {
        /// <summary>
        /// Named with the presenter and popup type names, so each concrete popup logs under its own
        /// name.
        /// </summary>
        protected readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(
            $"DashesPopupController<{typeof(TPresenter).Name}, {typeof(TPopup).Name}>");

        private readonly IRemoteAssetsHandler _assetsHandler;
        protected readonly IPresenterFactory PresenterFactory;
        protected TPresenter Presenter;

        protected DashesPopupControllerBase(
            IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler)
        {
            PresenterFactory = presenterFactory;
            _assetsHandler = assetsHandler;
        } 
        
        protected bool IsPopupCreated => Presenter != null && Presenter.View != null;
        /// <summary>
        /// Empty by default, which makes RequestAssets report success without contacting the asset
        /// handler.
        /// </summary>
        protected virtual string AssetsTag => string.Empty;

        
        protected virtual IShowingBehavior<Monosyne.Scene.V3.AbstractNode> ShowingBehaviour =>
            SF.Common.UI.ViewContext.ShowingBehaviors<Monosyne.Scene.V3.AbstractNode>.SnapshotBackShowingBehavior();

        protected override void OnInitialize() { }

        /// <summary>
        /// This is async void, so whoever starts the controller does not wait; Complete runs once
        /// the whole chain has produced its result.
        /// </summary>
        protected override async void OnStart()
        {
            var result = await Observable.FromAsync(PrepareData)
                .ThenIf(isReady => isReady, RequestAssets, false, StopToken)
                .ThenIf(WasAssetsLoaded, CreatePopupPresenter, default(TPresenter), StopToken)
                .ThenIf(PopupCreated, TrySetData, false, StopToken)
                .ThenIf(isDataSet => isDataSet && IsPopupCreated, ShowPopup, new OperationResult<DashesPopupResult>(), StopToken)
                .Then(ProcessPopupResult, StopToken);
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

        private Task<TPresenter> CreatePopupPresenter()
        {
            return (PresenterFactory.CreateWithViewAsync<TPresenter, TPopup>(StopToken));
        }

        /// <summary>
        /// Stores the presenter before checking its view, so OnDispose still reaches a presenter
        /// whose view is missing.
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

        private Task<OperationResult<DashesPopupResult>> ShowPopup()
        {
            // View is typed as TPopupInterface, so it is cast to TPopup and then to the
            // view-with-result type that ViewContext.Show takes.
            return ViewContext
                .Show((IContentViewWithResult<DashesPopupResult, Monosyne.Scene.V3.AbstractNode>) (TPopup) Presenter.View, StopToken, ShowingBehaviour);
        }

        private Task<DashesPopupResult> ProcessPopupResult(OperationResult<DashesPopupResult> result)
        {
            // When IsCompleted is false, Process gets DashesPopupResult.Undefined instead of
            // Result.
            var popupResult = result.IsCompleted ? result.Result : DashesPopupResult.Undefined;
            return Process(popupResult);
        }

        /// <summary>
        /// Override this to act on the result; whatever it returns is the value passed to Complete.
        /// </summary>
        protected virtual Task<DashesPopupResult> Process(DashesPopupResult popupResult)
        {
            return Task.FromResult(popupResult);
        }

        protected override void OnStop() { }

        protected override void OnDispose()
        {
            Presenter?.ViewContainer.DisposeIfNotNull();
        }
    }
}
