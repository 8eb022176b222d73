using BRITEVEX.Clans.API.ClanBanner.Presenter;

namespace BRITEVEX.ClansTournaments.ClanBanner.Presenter
{
    /// <summary>
    /// 042's tournament banner in the clan lobby's rotation (the bootstrapper registers ClanTournamentBannerPresenter as it).
    /// </summary>
    public interface IClanTournamentBannerPresenter : IClanBannerPresenter
    {
    }
}
