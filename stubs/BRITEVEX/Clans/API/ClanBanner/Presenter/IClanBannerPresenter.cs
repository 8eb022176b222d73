// Stand-in for the clans API's banner presenter contract (BRITEVEX.Clans.API.ClanBanner.Presenter.IClanBannerPresenter):
// one banner of the clan lobby's rotation, as 042's and 056's banner presenters give it.
using BRITEVEX.InApp.API.Model;
using Monosyne.Scene.V3;

namespace BRITEVEX.Clans.API.ClanBanner.Presenter
{
    public interface IClanBannerPresenter
    {
        AbstractNode Content { get; }

        IBannerModel DataModel { get; }

        string FeatureId { get; }

        int Priority { get; }

        float DisplayingTimeMs { get; }
    }
}
