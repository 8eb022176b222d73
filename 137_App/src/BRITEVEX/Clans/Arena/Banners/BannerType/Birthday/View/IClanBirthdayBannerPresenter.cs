// A clan lobby banner's presenter (ClanBirthdayBannerPresenter), as the banner providers hand it on: a lobby banner like the others.

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.View
{
    public interface IClanBirthdayBannerPresenter : global::BRITEVEX.Clans.API.ClanBanner.Presenter.IClanBannerPresenter
    {
    }
}
