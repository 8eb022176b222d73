/*
 * Records the first time a clan lobby image banner is shown. The message id goes into the player's
 * SeenUserPosters, and an impression event naming the current and the following banner is logged
 * under the clan_lobby_banner funnel.
 */
using BRITEVEX.Contracts.Settings;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.InApp.ClanBanner.Model;
using BRITEVEX.Analytics;
using static BRITEVEX.InApp.API.Analytics.InAppEvents;
using BRITEVEX.Clans.API.ClanBanner.Command;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.InApp.ClanBanner.Command
{
    public class ClanImageBannerWasShownHandlerCommand : IClanBannerWasShownHandlerCommand
    {
        private readonly IGamerSettings _gamerSettings;
        private readonly IRenvatraAnalytics _analytics;
        public string FeatureId => ClanImageBannerSettings.FeatureId;

        public ClanImageBannerWasShownHandlerCommand(IGamerSettings gamerSettings, IRenvatraAnalytics analytics)
        {
            _gamerSettings = gamerSettings;
            _analytics = analytics;
        }

        public void Execute(IBannerModel currentBannerModel, IBannerModel nextBannerModel)
        {
            // Because the id is stored before logging, each poster id produces at most one
            // impression event for as long as SeenUserPosters keeps it.
            if (!(currentBannerModel is UserMessageModel currentUserMessageModel) ||
                _gamerSettings.SeenUserPosters.Contains(currentUserMessageModel.Id))
            {
                return;
            }

            _gamerSettings.SeenUserPosters.Add(currentUserMessageModel.Id);
            
            // The following banner may be absent or of another type; UserMessageModel.Empty is
            // passed instead in that case.
            var nextUserMessageModel = nextBannerModel as UserMessageModel;
            _analytics.LogEvent(_analytics.CreateEventBuilder(InAppImpressionSuccessEvent(currentUserMessageModel, nextUserMessageModel ?? UserMessageModel.Empty))
                .ApplyFunnel("clan_lobby_banner").Build());

        }
    }
}
