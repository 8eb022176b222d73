/*
 * Base for auction popups that end with an AuctionsPopupResult. OnStart runs a fixed chain:
 * prepare data, load assets for AssetsTag, create the presenter with its view, initialize it, set
 * data, customize, show it through ViewContext, then map the result through Process. A step that
 * fails short-circuits the rest to a fallback value, and the final value is passed to Complete.
 * Subclasses hook in by overriding PrepareData, AssetsTag, TrySetData or SetPopupData,
 * CustomizePopup and Process, and share the Presenter field once it is set.
 */
using System;
using System.Threading.Tasks;
using Core;
using Monosyne.Components;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DynamicAssets.API;
using XLog;

namespace BRITEVEX.Auctions.Controller.Popup
{
    /// <summary>
    /// TPopup must be both the popup and the presenter's view interface, so ShowPopup can cast
    /// Presenter.View back to TPopup.
    /// </summary>
    public abstract class
            AuctionsPopupController<TPresenter, TPopup, TPopupInterface>
             : ControllerWithResultBase<AuctionsPopupResult>
         where TPresenter : PresenterBase<TPopupInterface>
         where TPopup : PopupV3<AuctionsPopupResult>, TPopupInterface
         where TPopupInterface : class, IPresenterView
    {
        protected readonly Logger Log;
        protected readonly IPresenterFactory PresenterFactory;
        protected readonly ICommandFactory CommandFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;

        protected TPresenter Presenter;

        protected AuctionsPopupController(IPresenterFactory presenterFactory,
                                          ICommandFactory commandFactory,
                                          IRemoteAssetsHandler assetsHandler)
        {
            PresenterFactory = presenterFactory;
            CommandFactory   = commandFactory;
            _assetsHandler   = assetsHandler;

            // The logger is named after the type arguments, for example
            // "AuctionsPopupController<AuctionsMainScreenPresenter, AuctionsMainScreen>".
            Log = XLog.LogManager.Default.GetLogger($"AuctionsPopupController<{typeof(TPresenter).Name}, {typeof(TPopup).Name}>");
        }

        /// <summary>
        /// Requires both the presenter and its view. It is rechecked before data, customization and
        /// showing, because those steps can run code that leaves it unset.
        /// </summary>
        private bool IsPopupCreated { get { return Presenter != null && Presenter.View != null; } }
        protected IDynamicAssetsCustomizationCommand CustomizationCommand { get { return CommandFactory.Get<IDynamicAssetsCustomizationCommand>(); } }

        /// <summary>
        /// An empty tag makes RequestAssets skip loading and report success.
        /// </summary>
        protected virtual string         AssetsTag         { get { return string.Empty; } }
        protected virtual IShowingBehavior<Monosyne.Scene.V3.AbstractNode> ShowingBehaviour { get { return SF.Common.UI.ViewContext.ShowingBehaviors<Monosyne.Scene.V3.AbstractNode>.SnapshotBackShowingBehavior(); } }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            // Each ThenIf runs its step only when the check passes; otherwise it passes on the
            // fallback, so a failure skips every later step up to ProcessPopupResult.
            var result = await Observable.FromAsync(PrepareData)
                                         .ThenIf(isReady => isReady, RequestAssets, false, StopToken)
                                         .ThenIf(WasAssetsLoaded, CreatePopupPresenter, null, StopToken)
                                         .ThenIf(PopupCreated, InitializePopup, false, StopToken)
                                         .ThenIf(_ => IsPopupCreated, TrySetData, false, StopToken)
                                         .ThenIf(isDataSet => isDataSet && IsPopupCreated, CustomizePopup, false, StopToken)
                                         .ThenIf(isCustomized => isCustomized && IsPopupCreated,
                                                 ShowPopup, new OperationResult<AuctionsPopupResult>(), StopToken)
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
                return Task.FromResult(true);

            return _assetsHandler.RequestAndWait(AssetsTag, StopToken);
        }

        private bool WasAssetsLoaded(bool isAssetsLoaded)
        {
            if (!isAssetsLoaded)
                Log.Error("Can't load assets for popup");

            return isAssetsLoaded;
        }

        private Task<TPresenter> CreatePopupPresenter()
        {
            return PresenterFactory.CreateWithViewAsync<TPresenter, TPopup>(StopToken);
        }

        private bool PopupCreated(TPresenter presenter)
        {
            // Assigns the field even when creation returned null, so IsPopupCreated and OnDispose
            // see the same value.
            Presenter = presenter;
            return IsPopupCreated;
        }

        private Task<bool> InitializePopup()
        {
            Presenter.ViewContainer.Initialize();
            return Task.FromResult(true);
        }

        /// <summary>
        /// The default accepts SetPopupData and always reports success; overrides that return false
        /// stop the popup before it is customized or shown.
        /// </summary>
        protected virtual Task<bool> TrySetData()
        {
            SetPopupData();
            return Task.FromResult(true);
        }

        protected virtual void SetPopupData()
        {
        }

        protected virtual Task<bool> CustomizePopup()
        {
            return Task.FromResult(true);
        }

        private Task<OperationResult<AuctionsPopupResult>> ShowPopup()
        {
            return ViewContext.Show((TPopup)Presenter.View, StopToken, ShowingBehaviour);
        }

        private Task<AuctionsPopupResult> ProcessPopupResult(OperationResult<AuctionsPopupResult> result)
        {
            // An uncompleted result maps to the enum's zero value before Process sees it.
            var popupResult = result.IsCompleted ? result.Result : 0;

            return Process(popupResult);
        }

        /// <summary>
        /// Hook for subclasses to turn the raw popup result into the controller's final result; by
        /// default it is passed through unchanged.
        /// </summary>
        protected virtual Task<AuctionsPopupResult> Process(AuctionsPopupResult popupResult)
        {
            return Task.FromResult(popupResult);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Disposes the presenter's view container only if a presenter was created.
            Presenter.DisposeIfNotNull(s => s.ViewContainer);
        }
    }
}
