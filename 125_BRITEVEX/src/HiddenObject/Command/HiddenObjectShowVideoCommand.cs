/*
 * Plays a hidden-object info video in a child controller of the given controller. While an overlay
 * is shown, it checks that the dynamic assets provider can supply assets and fetches the URL for
 * the requested video type. An empty URL or a requested stop ends the call with an error log. The
 * local Configure function fills in the video controller, and withCloseButton chooses between
 * manual closing and a skip button.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.HiddenObject.Common;
using BRITEVEX.Shared.FeatureInfoVideo.Controller;
using SF.Common.View;
using XLog;

namespace BRITEVEX.HiddenObject.Command
{
    public class HiddenObjectShowVideoCommand
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly HiddenObjectDynamicAssetsProvider _hiddenObjectDynamicAssetsProvider;
        private readonly IOverlayFactory _overlayFactory;

        public HiddenObjectShowVideoCommand(IControllerFactory controllerFactory, HiddenObjectDynamicAssetsProvider hiddenObjectDynamicAssetsProvider, IOverlayFactory overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _hiddenObjectDynamicAssetsProvider = hiddenObjectDynamicAssetsProvider;
            _overlayFactory = overlayFactory;
        }

        public async Task<Unit> Execute(ControllerBase controller, VideoType videoType, bool withCloseButton = false)
        {
            string url = String.Empty;
            // The using block keeps the overlay up only for the asset check and the URL fetch, and
            // it also closes on the early return.
            using (_overlayFactory.Show(controller.ViewContext))
            {
                if (!await _hiddenObjectDynamicAssetsProvider.CanProvide())
                {
                    Logger.Error("HiddenObjectDynamicAssetsProvider cannot provide AssetId");
                    return Unit.Nothing;
                }

                var loadVideoResult = await _hiddenObjectDynamicAssetsProvider.GetVideoUrl(videoType, controller.StopToken);
                url = loadVideoResult;
            }

            // A requested stop is logged with the same empty-URL message, since both cases share
            // this branch.
            if (string.IsNullOrEmpty(url) || controller.StopToken.IsCancellationRequested)
            {
                Logger.Error("HiddenObject video url is empty");
                return Unit.Nothing;
            }

            // The video runs in a child of the parent's view context, with Configure passed as its
            // setup callback.
            await controller.CreateAndAddController<FeatureInfoVideoController, Unit>(_controllerFactory, null, Configure, null, controller.ViewContext.CreateChild());

            return Unit.Nothing;

            void Configure(FeatureInfoVideoController c)
            {
                c.VideoUrl = url;
                c.AllowToCloseManually = withCloseButton;
                // Tags the video with the enum value's name prefixed by HO_.
                c.VideoType = $"HO_{videoType}";
                c.EnableSkipButton = !withCloseButton;
            }
        }

        private static readonly Logger Logger = LogManager.Default.GetLogger("HiddenObjectShowVideoCommand");
    }
}
