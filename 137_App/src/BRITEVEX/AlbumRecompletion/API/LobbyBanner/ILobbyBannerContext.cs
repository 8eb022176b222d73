using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;
using BRITEVEX.InApp.API.Model;
using Monosyne.Scene.V3;

namespace BRITEVEX.AlbumRecompletion.API.LobbyBanner
{
    /// <summary>
    /// What the conversion lobby banner is built with: the node it draws into, its in-app message and the conversion
    /// availability it counts down.
    /// </summary>
    public interface ILobbyBannerContext
    {
        ContainerNode Container { get; }
        UserMessageModel InAppMessage { get; }
        ConversionAvailabilityInfo ConversionAvailabilityInfo { get; }
    }
}
