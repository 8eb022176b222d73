// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.View.IClanBirthdayBannerPresenter is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.View
{
    public partial interface IClanBirthdayBannerPresenter
    {
    }
}
