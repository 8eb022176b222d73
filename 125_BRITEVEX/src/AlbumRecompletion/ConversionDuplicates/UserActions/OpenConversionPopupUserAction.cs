/*
 * Handles user messages whose action is OpenConversionPopup. It fetches the current album status
 * through a generic command, logs a banner-click analytics event and starts the
 * conversion-duplicates command with a child view context and the current album id. The child
 * context is disposed once that command's task completes.
 */
using System.Threading.Tasks;
using EventBus.Extensions.RemoteApi;
using SF.Common.Controllers.Infra;
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.InApp.API.UserMessages;
using BRITEVEX.Shared.UserMessages;
using BRITEVEX.SlotoCardsV2.API.AlbumInfo;
using BRITEVEX.SlotoCardsV2.API.Model;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.UserActions
{
    internal class OpenConversionPopupUserAction : IUserAction
    {
        private readonly GenericCommandProxy _commandProxy;
        private readonly IOpenConversionPopupUserActionAnalytics _analytics;

        public OpenConversionPopupUserAction(GenericCommandProxy commandProxy,
            IOpenConversionPopupUserActionAnalytics analytics)
        {
            _commandProxy = commandProxy;
            _analytics = analytics;
        }

        public bool CanExecute(UserMessageModel message)
        {
            return message.Data.Action == MessageAction.OpenConversionPopup;
        }

        public async Task<ActionResult> Execute(IControllerBase controller, UserMessageModel message, ActionSource source)
        {
            // The result is cast directly, so any returned object that is not a CurrentAlbumInfo
            // throws InvalidCastException here.
            var albumInfo = (CurrentAlbumInfo)await _commandProxy.Execute(
                "BRITEVEX.SlotoCardsV2",
                "GetAlbumsStatuses",
                new GetAlbumInfoContext(false));

            // The child view context is disposed when the StartConversionDuplicates call below has
            // completed.
            using (var childViewContext = controller.ViewContext.CreateChild())
            {
                _analytics.LogOnBannerClickEvent();
                var conversionPopupContext = new ConversionDuplicatesContext(childViewContext, albumInfo.CurrentAlbumId);
                await _commandProxy.Execute("BRITEVEX.AlbumRecompletion", "StartConversionDuplicates", conversionPopupContext);
            }

            // ActionResult.Default is returned whatever the commands produced.
            return ActionResult.Default;
        }
    }
}
