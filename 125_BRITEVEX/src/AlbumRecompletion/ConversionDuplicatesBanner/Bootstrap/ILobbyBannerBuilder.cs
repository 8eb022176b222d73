/*
 * Builds the lobby banner presentation from its context; unlike the other builders shown, this one
 * is public.
 */
using BRITEVEX.AlbumRecompletion.API.LobbyBanner;
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Bootstrap
{
    public interface ILobbyBannerBuilder
    {
        PresentationRoot Build(
            ILobbyBannerContext context);
    }
}
