// Stand-in for the clans API's banner source contract (BRITEVEX.Clans.API.ClanBanner.Provider.IClanBannersProvider):
// a kind of clan lobby banner gives the lobby its banners and says when they changed.
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Clans.API.ClanBanner.Presenter;

namespace BRITEVEX.Clans.API.ClanBanner.Provider
{
    public interface IClanBannersProvider : IDisposable
    {
        event Action BannersUpdated;

        Task<IClanBannerPresenter[]> GetBanners(string clanId, CancellationToken stopToken);
    }
}
