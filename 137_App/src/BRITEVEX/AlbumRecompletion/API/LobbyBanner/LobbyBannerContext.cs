/*
 * Bundles what the conversion lobby banner is built with: the container node it draws into, its
 * in-app message and the conversion availability it counts down. Each value is stored exactly as
 * passed, with no null checks, and exposed through a read-only property.
 */
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;
using BRITEVEX.InApp.API.Model;
using Monosyne.Scene.V3;

namespace BRITEVEX.AlbumRecompletion.API.LobbyBanner
{
    public class LobbyBannerContext : ILobbyBannerContext
    {
        public LobbyBannerContext(ContainerNode container, UserMessageModel inAppMessage,
            ConversionAvailabilityInfo conversionAvailabilityInfo)
        {
            Container = container;
            InAppMessage = inAppMessage;
            ConversionAvailabilityInfo = conversionAvailabilityInfo;
        }

        public ContainerNode Container { get; }
        public UserMessageModel InAppMessage { get; }
        public ConversionAvailabilityInfo ConversionAvailabilityInfo { get; }
    }
}
