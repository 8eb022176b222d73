using BRITEVEX.Clans.API.ClanBanner.Presenter;

namespace BRITEVEX.InApp.ClanBanner.Presenter
{
    /// <summary>
    /// 056's clan lobby image banner as the lobby takes it: one banner of the rotation (InAppModule registers
    /// ClanImageBannerPresenter as it).
    /// </summary>
    public interface IClanImageBannerPresenter : IClanBannerPresenter
    {
    }
}
