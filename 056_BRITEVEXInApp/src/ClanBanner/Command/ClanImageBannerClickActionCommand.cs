/*
 * Handles a tap on a clan lobby image banner by switching on the action stored in the banner's
 * user message. Close and DoNothing are left unhandled. OpenInAppPopUp only logs a "Passed"
 * user-action event. OpenInAppAction logs the same event and runs GetFilteredInAppsCommand with
 * the message's ActionData. Any other action is passed by name to the "InApps" handler through
 * GenericCommandProxy. The returned ClanBannerClickActionResult tells the caller how the click was
 * treated.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.EventBusExtensions.Commands;
using EventBus.Extensions.RemoteApi;
using BRITEVEX.Analytics;
using BRITEVEX.Clans.API.ClanBanner.Command;
using BRITEVEX.Clans.API.Presenters;
using BRITEVEX.InApp.ClanBanner.Model;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Shared.InApp.Commands;
using static BRITEVEX.InApp.API.Analytics.InAppEvents;
using BRITEVEX.Clans.API.ClanBanner.Model;
using SF.Common.Logging;
using XLog;
using static BRITEVEX.InApp.API.Model.MessageAction;

namespace BRITEVEX.InApp.ClanBanner.Command
{
    public class ClanImageBannerClickActionCommand : IClanBannerClickActionCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanImageBannerClickActionCommand));

        private readonly IRenvatraAnalytics _analytics;
        private readonly GetFilteredInAppsCommand _getFilteredInAppsCommand;
        private readonly GenericCommandProxy _commandProxy;
        
        public string FeatureId => ClanImageBannerSettings.FeatureId;

        public ClanImageBannerClickActionCommand(IRenvatraAnalytics analytics,
            GetFilteredInAppsCommand getFilteredInAppsCommand, GenericCommandProxy commandProxy)
        {
            _analytics = analytics;
            _getFilteredInAppsCommand = getFilteredInAppsCommand;
            _commandProxy = commandProxy;
        }
        
        public async Task<ClanBannerClickActionResult> Execute(IControllerBase baseController, string clanId, IBannerModel model)
        {
            // Only UserMessageModel banners carry an action, so any other model, including null,
            // is logged and reported as not handled.
            if (!(model is UserMessageModel messageModel))
            {
                Log.Info(LogCategory.Feature, "ClanImageBannerClickActionCommand: The input model does not match the expected type.");
                return ClanBannerClickActionResult.DidNotHandle;
            }
            
            var action = messageModel.Data.Action;
            switch (action)
            {
                case Close:
                case DoNothing:
                    return ClanBannerClickActionResult.DidNotHandle;
                case OpenInAppPopUp:
                    // Only logs analytics and opens nothing here, yet the result reports
                    // HandledForever.
                    _analytics.LogEvent(_analytics.CreateEventBuilder(InAppUserActionEvent(messageModel, UserActionType.Passed)).ApplyFunnel("clan_lobby_banner").Build());
                    return ClanBannerClickActionResult.HandledForever;
                case OpenInAppAction:
                    // Once the in-app flow completes, control breaks out of the switch and the
                    // method still returns DidNotHandle.
                    await ExecuteOpenInAppAction(baseController, messageModel);
                    break;
                default:
                    // The proxy call is not awaited, so the result is returned without waiting for
                    // the InApps handler.
                    _commandProxy.Execute("InApps", "HandleInAppAction", messageModel);
                    return  ClanBannerClickActionResult.HandledPreservingInAppOpenedState;
            }

            return ClanBannerClickActionResult.DidNotHandle;
        }
        
        private async Task ExecuteOpenInAppAction(IControllerBase baseController, UserMessageModel message)
        {
            Log.Info(LogCategory.Feature, $"Clans: Execute Clan lobby banner action {message.Data.Action}");
            // ActionData is passed unparsed to GetFilteredInAppsCommand; null or empty means there
            // is nothing to open, so no analytics event is sent either.
            var validIds = message.ActionData;
            if (string.IsNullOrEmpty(validIds))
            {
                Log.Warn(LogCategory.Application | LogCategory.Init, "Clans: Clan lobby banner action OpenInApp. InAppsIds is null or empty");
                return;
            }

            _analytics.LogEvent(_analytics.CreateEventBuilder(InAppUserActionEvent(message, UserActionType.Passed)).ApplyFunnel("clan_lobby_banner").Build());
            await _getFilteredInAppsCommand.Execute(baseController, validIds, true);
        }
    }
}
