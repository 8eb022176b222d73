/*
 * Drives the rules popup: it loads the remote rules assets and the page list together, sizes the
 * paginator, loads page 0's image and then shows the popup until it returns a result. Each
 * paginator switch reloads that page's image through the image provider. After each await, an
 * IsControllerAlive check makes a stopped controller return without touching the popup.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.SlotoCards.Rules.UI;

namespace BRITEVEX.SlotoCards.Rules.Controller
{
    public class SlotoCardsRulesController : UIControllerWithResultBase<CollectiblesPopupResult>
    {
        /// <summary>
        /// Shared source of page URLs and image streams; ImageCount and GetImageStream give nothing
        /// useful until StartDownload has finished.
        /// </summary>
        private readonly RulesImageProvider _imageProvider;

        private SlotoCardsRulesPopup _rulesPopup;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;

        public SlotoCardsRulesController(UIFactory uiFactory,
                                         IOverlayFactory overlayFactory,
                                         RulesImageProvider imageProvider,
                                         IRemoteAssetsHandler remoteAssetsHandler)
            : base(uiFactory, overlayFactory)
        {
            _imageProvider = imageProvider;
            _remoteAssetsHandler = remoteAssetsHandler;
        }

        protected override void OnInitialize()
        {
            _rulesPopup = UIFactory.CreateAndInitialize<SlotoCardsRulesPopup>();
            _rulesPopup.SwitchClicked += PopupSwitchClicked;
        }

        protected override async void OnStart()
        {
            using (OverlayFactory.Show(ViewContext))
            {
                // Started without awaiting, so the remote asset request and the page list download
                // run at the same time; it is awaited only after StartDownload.
                var loadingTask = _remoteAssetsHandler.RequestAndWait("slotocards_rules", StopToken);
                await _imageProvider.StartDownload(StopToken);

                var loaded = await loadingTask;
                // Stops silently if the controller was stopped; if the assets failed to load the
                // controller completes and the popup never opens.
                if(!IsControllerAlive)
                    return;
                if(!loaded)
                {
                    Complete(CollectiblesPopupResult.BackToAlbums);
                    return;
                }
                
                // The count comes from StartDownload; if the page list came back null it is 0,
                // page 0 then yields a null stream, and the error path in UpdateRulesPopup
                // completes with BackToAlbums.
                _rulesPopup.InitPaginator(_imageProvider.ImageCount);
            }
            
            await InitContentForFirstPage();

            if (!IsControllerAlive)
                return;

            await ShowRulesPopup();
        }

        private Task InitContentForFirstPage()
        {
            return UpdateRulesPopup(0);
        }

        private async Task ShowRulesPopup()
        {
            var popupOperationResult = await ViewContext.Show(_rulesPopup, StopToken);

            if (!IsControllerAlive)
                return;

            // A show that did not complete is treated as CloseAll.
            Complete(popupOperationResult.IsCompleted ? popupOperationResult.Result : CollectiblesPopupResult.CloseAll);
        }

        private async void PopupSwitchClicked(int pageindex)
        {
            await UpdateRulesPopup(pageindex);
        }

        private async Task UpdateRulesPopup(int pageindex)
        {
            Stream stream;
            using (OverlayFactory.Show(ViewContext))
            {
                stream = await _imageProvider.GetImageStream(pageindex);

                // The controller stopped during the load, so the stream is never handed to the
                // popup and is disposed here instead.
                if (!IsControllerAlive)
                {
                    stream?.Dispose();
                    return;
                }
            }

            // Null means there are no URLs, the index is at or past ImageCount, or the loader
            // returned null; the user sees an error popup before leaving to the albums.
            if (stream == null)
            {
                await this.CreateAndShowPopup(OverlayFactory, () => UIFactory.CreateAndInitialize<GenericErrorPopup>());
                Complete(CollectiblesPopupResult.BackToAlbums);
                return;
            }

            _rulesPopup.UpdatePageContent(stream);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Null when OnInitialize never ran; the handler is detached before the popup is
            // disposed.
            if (_rulesPopup != null)
            {
                _rulesPopup.SwitchClicked -= PopupSwitchClicked;
                _rulesPopup.Dispose();
            }
        }
    }
}
