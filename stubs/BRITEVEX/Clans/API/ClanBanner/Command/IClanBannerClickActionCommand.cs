// Stand-in for the clans API's banner tap contract (BRITEVEX.Clans.API.ClanBanner.Command.IClanBannerClickActionCommand,
// ClanBannerClickActionResult): each kind of clan lobby banner (its FeatureId) handles a tap on its banners.
using System.Threading.Tasks;
using BRITEVEX.InApp.API.Model;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Clans.API.ClanBanner.Command
{
    public enum ClanBannerClickActionResult
    {
        /// <summary>The tap was not this command's; the lobby goes on as it was.</summary>
        DidNotHandle = 0,
        /// <summary>The tap was handled and the banner is done with.</summary>
        HandledForever,
        /// <summary>The tap was handed on; an in-app the banner opened stays open.</summary>
        HandledPreservingInAppOpenedState,
        /// <summary>The tap was handled (042's tournament banner opened its arena); the lobby stays as it is.</summary>
        Ok,
        NoAction = DidNotHandle,
        FailToHandle,
        Handled,
        Close,
        ChangeScreenToWall
    }

    public interface IClanBannerClickActionCommand
    {
        string FeatureId { get; }

        Task<ClanBannerClickActionResult> Execute(IControllerBase baseController, string clanId, IBannerModel model);
    }
}
