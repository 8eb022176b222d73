/*
 * Derives a clan image banner's feature id, priority and on-screen time from its user message.
 */
using BRITEVEX.Segmentation.API;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.InApp.ClanBanner.Model
{
    public static class ClanImageBannerSettings
    {
        public static readonly string FeatureId = GameFeature.ClanLobbyImageBanner.ToString();

        private const int DefaultDisplayTimeMs = 5000;
        
        public static int GetBannerPriority(UserMessageModel dataModel)
        {
            return dataModel.Priority;
        }
        
        public static int GetBannerDisplayingTimeMs(UserMessageModel dataModel)
        {
            // Rotation is in seconds: for example, Rotation 7 gives 7000 ms, while 0 or any
            // negative value falls back to 5000 ms.
            return dataModel.Rotation > 0
                ? dataModel.Rotation * 1000 // convert seconds to ms
                : DefaultDisplayTimeMs;
        }
    }
}
