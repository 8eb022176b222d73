/*
 * Runs the clan tutorial, either as its own popup or embedded as a child of a given container
 * node. OnInitialize starts the page download, and OnStart then loads the popup's remote assets,
 * creates the popup and its presenter together with the background image, and shows the first
 * page. After each await the controller checks that it is still alive; a failure while alive is
 * logged, an oops popup is shown and the controller completes. The presenter drives paging through
 * IndexChanged, which loads the page image, and VideoButtonClicked, which runs the video command.
 * OnStop undoes the subscriptions, disposes the popup and, when embedded, detaches it and cancels
 * the caller's token source.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.Clans.Arena.Tutorial.Command;
using BRITEVEX.Clans.Arena.Tutorial.View;
using BRITEVEX.Clans.Arena.Tutorial.View.Interface;
using BRITEVEX.Clans.Arena.Tutorial.View.Presenter;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Events.FeatureInfo;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Tutorial.Api.Command;
using BRITEVEX.Tutorial.Api.EventBus;
using XLog;

namespace BRITEVEX.Clans.Arena.Tutorial.Controller
{
    public class ClanTutorialController : UIControllerWithResultBase
    {
        /// <summary>
        /// Looked up from LogManager on every access rather than cached in a static field.
        /// </summary>
        private static Logger Log { get { return LogManager.Default.GetLogger("ClanTutorialController"); } }

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IPresenterFactory _presenterFactory;
        private readonly ClanTutorialPagesProvider _tutorialPagesProvider;
        private readonly ShowClanTutorialVideoCommand _showTutorialVideoCommand;
        private readonly IIsTutorialAvailableCommand _isTutorialAvailableCommand;
        private readonly GenericCommandProxy _genericCommandProxy;
        private readonly OpenOopsPopupCommand _openOopsPopupCommand;

        /// <summary>
        /// Null means popup mode; OnStop clears it.
        /// </summary>
        private ContainerNode _contentHolder;
        /// <summary>
        /// Supplied by the caller; cancelled in OnStop only in embedded mode.
        /// </summary>
        private CancellationTokenSource _externalTokenSource;
        private ClanTutorialPopup _popup;
        private ClanTutorialPresenter _presenter;

        private bool AsPopup { get { return _contentHolder.IsNull(); } }

        public ClanTutorialController(ClanTutorialControllerParameters parameters, UIFactory uiFactory,
            IOverlayFactory overlayFactory, IRemoteAssetsHandler assetsHandler, IPresenterFactory presenterFactory,
            ClanTutorialPagesProvider tutorialPagesProvider, ShowClanTutorialVideoCommand showTutorialVideoCommand,
            IIsTutorialAvailableCommand isTutorialAvailableCommand, GenericCommandProxy genericCommandProxy,
            OpenOopsPopupCommand openOopsPopupCommand) :
            base(uiFactory, overlayFactory)
        {
            _assetsHandler = assetsHandler;
            _presenterFactory = presenterFactory;
            _tutorialPagesProvider = tutorialPagesProvider;
            _showTutorialVideoCommand = showTutorialVideoCommand;
            _isTutorialAvailableCommand = isTutorialAvailableCommand;
            _genericCommandProxy = genericCommandProxy;
            _openOopsPopupCommand = openOopsPopupCommand;

            _contentHolder = parameters.ContentHolder;
            _externalTokenSource = parameters.TokenSource;
        }

        /// <summary>
        /// Starts the background and page list download whose results InitPopup, the page count
        /// check and UpdateContent later read from the provider.
        /// </summary>
        protected override async void OnInitialize()
        {
            await _tutorialPagesProvider.StartDownload();
        }

        protected override async void OnStart()
        {
            // LoadPopupResource already shows the oops popup and completes on failure, so this
            // only returns.
            if (!await LoadPopupResource() || IsControllerAlive.Not())
                return;
            var isPopupInitialized = await InitPopup();
            if (IsControllerAlive.Not() || isPopupInitialized.Not())
                return;
            // Zero pages means the page asset was missing or listed no pages; the tutorial cannot
            // be shown.
            if (_tutorialPagesProvider.PagesCount == 0)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Clan tutorial has 0 pages.");
                await _openOopsPopupCommand.Execute(this);
                Complete(Unit.Nothing);
                return;
            }
            // In popup mode the controller completes once the Show task finishes; in embedded mode
            // it stays attached and does not complete here.
            if (AsPopup)
            {
                await ViewContext.Show(_popup, StopToken);
                Complete(Unit.Nothing);
            }
            else
            {
                _contentHolder.AddChild(_popup);
                // When the "ClansLobby" tutorial step is available, showing the embedded tutorial
                // reports that step as processed.
                if (_isTutorialAvailableCommand.Execute("ClansLobby"))
                    await CompleteFirstClanEnteringTutorial();
            }
        }

        private Task CompleteFirstClanEnteringTutorial()
        {
            return _genericCommandProxy.Execute("BRITEVEX.Tutorial",
                "ProccedTutorial",
                new ProcessTutorialParams("ClansLobby", StopToken));
        }

        private async Task<bool> LoadPopupResource()
        {
            bool isAssetsAvailable;
            using (OverlayFactory.Show(ViewContext))
            {
                isAssetsAvailable = await _assetsHandler.RequestAndWait("clan_tutorial", StopToken,
                    ViewContext, OverlayFactory);
            }
            // A controller that died during the wait returns false without an error popup.
            if (isAssetsAvailable.IsFalse() && IsControllerAlive)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Clan tutorial popup assets weren't loaded.");
                await _openOopsPopupCommand.Execute(this);
                Complete(Unit.Nothing);
            }
            return isAssetsAvailable;
        }

        private async Task<bool> InitPopup()
        {
            using (OverlayFactory.Show(ViewContext))
            {
                // Creating the popup and fetching the background image run concurrently under one
                // overlay.
                var createPopupTask = UIFactory.CreateAndInitializeAsync<ClanTutorialPopup>(StopToken);
                var getBackgroundImageTask = _tutorialPagesProvider.GetBackgroundImageStream();
                await Task.WhenAll(createPopupTask, getBackgroundImageTask);
                // If either result is null, the other one is disposed too so nothing is left half
                // built.
                if (IsControllerAlive && (createPopupTask.Result.IsNull() || getBackgroundImageTask.Result.IsNull()))
                {
                    createPopupTask.Result?.Dispose();
                    getBackgroundImageTask.Result?.Dispose();
                    Log.Error(LogCategory.Feature | LogCategory.Api, "Can't create ClanTutorialPopup.");
                    await _openOopsPopupCommand.Execute(this);
                    Complete(Unit.Nothing);
                    return false;
                }
                // Reached when the controller died while waiting; results are disposed without an
                // error popup.
                if (IsControllerAlive.Not())
                {
                    createPopupTask.Result?.Dispose();
                    getBackgroundImageTask.Result?.Dispose();
                    return false;
                }
                _popup = createPopupTask.Result;
                // The presenter is told whether it runs as a popup or embedded.
                var param = new ClanTutorialPresenterParameters(AsPopup);
                _presenter = _presenterFactory.CreateWithParam<ClanTutorialPresenter, IClanTutorialView, ClanTutorialPresenterParameters>(_popup, param);
                _popup.SetBackgroundImage(getBackgroundImageTask.Result);
            }
            // The paginator is sized to the page count before the first page image is requested.
            _presenter.InitPaginator(_tutorialPagesProvider.PagesCount);
            UpdateContent(ClanTutorialPagesProvider.FirstPageIndex);
            _presenter.VideoButtonClicked += VideoButtonClicked;
            // Subscribing only after the first page is loaded avoids loading page 0 a second time.
            _presenter.IndexChanged += UpdateContent;
            return true;
        }

        /// <summary>
        /// Loads the image for the given page index under an overlay; a null stream, from an
        /// out-of-range index or a failed load, shows the oops popup but leaves the tutorial open,
        /// and a stream that arrives after the controller died is disposed.
        /// </summary>
        private async void UpdateContent(int index)
        {
            Stream pageImageStream;
            using (OverlayFactory.Show(ViewContext))
            {
                pageImageStream = await _tutorialPagesProvider.GetPagesImageStream(index);
                if (IsControllerAlive.Not())
                {
                    pageImageStream?.Dispose();
                    return;
                }
            }
            if (pageImageStream.IsNull())
            {
                await _openOopsPopupCommand.Execute(this);
                return;
            }
            _popup.SetContentImage(pageImageStream);
        }

        private async void VideoButtonClicked()
        {
            await _showTutorialVideoCommand.Execute(this);
        }

        protected override void OnStop()
        {
            // Only an embedded tutorial cancels the caller's token source and removes the popup
            // from the holder; in popup mode the popup was shown through the view context.
            if (AsPopup.Not())
            {
                CancelExternalTokenSource();
                _contentHolder.RemoveChild(_popup);
            }
            // The presenter and popup are null when the start sequence stopped before InitPopup
            // assigned them.
            if (_presenter.NotNull())
            {
                _presenter.VideoButtonClicked -= VideoButtonClicked;
                _presenter.IndexChanged -= UpdateContent;
            }
            if (_popup.NotNull())
            {
                _popup.Dispose();
                _popup = null;
            }
            _contentHolder = null;
            _externalTokenSource = null;
        }

        /// <summary>
        /// The token source belongs to the caller and may already be disposed, so
        /// ObjectDisposedException is swallowed.
        /// </summary>
        private void CancelExternalTokenSource()
        {
            try
            {
                _externalTokenSource?.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        protected override void OnDispose()
        {
            // Embedded mode never calls Complete in OnStart, so disposing supplies the result for
            // callers waiting on this controller.
            Complete(Unit.Nothing);
        }
    }
}
