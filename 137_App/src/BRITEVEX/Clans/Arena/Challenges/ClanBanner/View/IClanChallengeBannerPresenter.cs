// A clan lobby banner's presenter (ClanChallengeBannerPresenter), as the banner providers hand it on: a lobby banner like the others.

namespace BRITEVEX.Clans.Arena.Challenges.ClanBanner.View
{
    public interface IClanChallengeBannerPresenter : global::BRITEVEX.Clans.API.ClanBanner.Presenter.IClanBannerPresenter
    {
    }
}
