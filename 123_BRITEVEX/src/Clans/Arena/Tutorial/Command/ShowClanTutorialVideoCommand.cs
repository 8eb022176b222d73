/*
 * Fetches the tutorial video URL from the clan text asset "tutorialVideoMobile" while a loading
 * overlay is shown, then hands it to the "FeatureInfo" module through the generic command proxy.
 * If the calling controller stopped working or was cancelled during the fetch, nothing more
 * happens. An empty or null URL is logged as a warning and an oops popup is shown instead of the
 * video.
 */
using System.Threading.Tasks;
using Core.Controllers.Infra;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.Clans.Arena.Commands;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Events.FeatureInfo;
using XLog;

namespace BRITEVEX.Clans.Arena.Tutorial.Command
{
    public class ShowClanTutorialVideoCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ShowClanTutorialVideoCommand");

        private readonly IOverlayFactory _overlayFactory;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly OpenOopsPopupCommand _openOopsPopupCommand;
        private readonly GenericCommandProxy _commandProxy;
        /// <summary>
        /// The assets id is read once from the clan config when the command is constructed.
        /// </summary>
        private readonly string _assetsId;

        public ShowClanTutorialVideoCommand(IOverlayFactory overlayFactory, IDynamicAssetsService dynamicAssetsService,
            OpenOopsPopupCommand openOopsPopupCommand, GenericCommandProxy commandProxy,
            IClanConfig clanConfig)
        {
            _overlayFactory = overlayFactory;
            _dynamicAssetsService = dynamicAssetsService;
            _openOopsPopupCommand = openOopsPopupCommand;
            _commandProxy = commandProxy;
            _assetsId = clanConfig.ClansAssetsId;
        }

        public async Task Execute(ControllerBase controller)
        {
            string videoUrl;
            // The overlay is disposed as soon as the fetch completes, so it covers only the wait
            // for the asset service.
            using (_overlayFactory.Show(controller.ViewContext))
            {
                videoUrl =
                    await
                        _dynamicAssetsService.GetTextAssetWithCache(_assetsId,
                            "tutorialVideoMobile");
            }
            // The fetch is awaited, so the controller may have stopped meanwhile; no popup is
            // opened for a stopped controller.
            if (controller.State != ControllerState.Working || controller.StopToken.IsCancellationRequested)
                return;
            if (string.IsNullOrEmpty(videoUrl))
            {
                Log.Warn("Video url from asset service is empty.");
                await _openOopsPopupCommand.Execute(controller);
                return;
            }
            await ShowVideoPopup(videoUrl, controller);
        }

        private Task ShowVideoPopup(string videoUrl, ControllerBase controller)
        {
            // The video request carries the controller's stop token and a new child view context
            // of the controller.
            var parameters = new ShowFeatureInfoParams(videoUrl, true, controller.StopToken, controller.ViewContext.CreateChild());
            return _commandProxy.Execute("FeatureInfo", "ShowFeatureInfoVideo", parameters);
        }
    }
}
