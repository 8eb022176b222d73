/*
 * Marker interface that places the default banner presenter under the general clan banner
 * presenter contract.
 */
using BRITEVEX.Clans.API.ClanBanner.Presenter;

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Default.Presenter
{
	public interface IClanDefaultBannerPresenter : IClanBannerPresenter
	{
	}
}
