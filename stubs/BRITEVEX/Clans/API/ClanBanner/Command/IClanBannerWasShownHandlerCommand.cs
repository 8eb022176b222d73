// Stand-in for the clans API's banner impression contract (BRITEVEX.Clans.API.ClanBanner.Command.IClanBannerWasShownHandlerCommand):
// each kind of clan lobby banner (its FeatureId) hears that one of its banners was shown, and which comes next.
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.Clans.API.ClanBanner.Command
{
    public interface IClanBannerWasShownHandlerCommand
    {
        string FeatureId { get; }

        void Execute(IBannerModel currentBannerModel, IBannerModel nextBannerModel);
    }
}
