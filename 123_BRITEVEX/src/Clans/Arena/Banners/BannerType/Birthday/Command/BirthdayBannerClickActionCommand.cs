/*
 * Click handler for the clan birthday banner, bound to it through the shared feature id. A click
 * does nothing: it returns an already completed task that reports no action.
 */
using System.Threading.Tasks;
using BRITEVEX.Clans.API.ClanBanner.Command;
using BRITEVEX.Clans.API.ClanBanner.Model;
using BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.Model;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.Command
{
  public class BirthdayBannerClickActionCommand : IClanBannerClickActionCommand
  {
    public string FeatureId => ClanBirthdayBannerSettings.FeatureId;

    public Task<ClanBannerClickActionResult> Execute(SF.Common.Controllers.Infra.IControllerBase baseController, string clanId, IBannerModel model)
    {
      return Task.FromResult(ClanBannerClickActionResult.NoAction);
    }
  }
}
