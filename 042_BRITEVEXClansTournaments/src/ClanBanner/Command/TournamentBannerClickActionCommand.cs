/*
 * Handles a click on a tournament banner by opening the tournaments arena for that clan and
 * tournament while holding the controller's view context lock.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Clans.API.ClanBanner.Command;
using BRITEVEX.Clans.API.ClanBanner.Model;
using BRITEVEX.ClansTournaments.ClanBanner.Model;
using BRITEVEX.ClansTournaments.Common.Command;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.ClansTournaments.ClanBanner.Command
{
  public class TournamentBannerClickActionCommand : IClanBannerClickActionCommand
  {
    private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(TournamentBannerClickActionCommand));
    private readonly IShowClansTournamentsArenaCommand _tournamentsArenaCommand;

    public string FeatureId => ClanTournamentBannerSettings.FeatureId;

    public TournamentBannerClickActionCommand(IShowClansTournamentsArenaCommand tournamentsArenaCommand)
    {
      _tournamentsArenaCommand = tournamentsArenaCommand;
    }

    public async Task<ClanBannerClickActionResult> Execute(IControllerBase baseController, string clanId, IBannerModel model)
    {
      // A model of another banner type is logged and answered with Ok, so foreign banners routed
      // here cause no error result.
      if (!(model is ClanTournamentBannerModel tournamentModel))
      {
        Log.Info(LogCategory.Feature, "TournamentBannerClickActionCommand: The input model does not match the expected type.");

        return ClanBannerClickActionResult.Ok;
      }

      // A dead controller has no usable view context, so the arena is not opened and Ok is
      // returned.
      if (!baseController.IsAlive())
      {
        return ClanBannerClickActionResult.Ok;
      }

      // The lock stays held for the whole arena command; the using block disposes the context once
      // the command finishes or throws.
      using (SF.Common.UI.IViewContext viewContext = await baseController.ViewContext.Lock())
      {
        await _tournamentsArenaCommand.Execute(clanId, tournamentModel.TournamentId,
          viewContext.Id);
      }

      // Every path that returns gives Ok, whether or not the arena opened.
      return ClanBannerClickActionResult.Ok;
    }
  }
}
