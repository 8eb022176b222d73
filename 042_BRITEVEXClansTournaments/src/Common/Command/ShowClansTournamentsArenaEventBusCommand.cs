/*
 * Event bus entry point for opening the arena. It checks that the clans tournaments feature is
 * enabled, then runs the arena command with the clan, tournament and view context ids from the
 * request.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events.Data;
using BRITEVEX.ClansTournaments.Bootstrap;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Context;
using BRITEVEX.ClansTournaments.Contracts;
using BRITEVEX.EventBusExtensions.RequestCommands;
using XLog;

namespace BRITEVEX.ClansTournaments.Common.Command
{
  public class ShowClansTournamentsArenaEventBusCommand : IEventBusRequestCommand<ShowClansTournamentsArenaDto, UnitSerializable>
  {
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof (ShowClansTournamentsArenaEventBusCommand));
    private readonly IClansTournamentsFeatureVerificator _featureVerificator;
    private readonly IShowClansTournamentsArenaCommand _tournamentsArenaCommand;

    public ShowClansTournamentsArenaEventBusCommand(
      IClansTournamentsFeatureVerificator featureVerificator,
      IShowClansTournamentsArenaCommand tournamentsArenaCommand)
    {
      this._featureVerificator = featureVerificator;
      this._tournamentsArenaCommand = tournamentsArenaCommand;
    }

    public async Task<UnitSerializable> Execute(
      ShowClansTournamentsArenaDto arg,
      CancellationTokenSource cancellationTokenSource)
    {
      if (!this._featureVerificator.IsFeatureEnable)
      {
        ShowClansTournamentsArenaEventBusCommand.Log.Error("Can not show Clans Tournaments arena. Because feature is not enabled");
        return UnitSerializable.Nothing;
      }
      // Awaits the task the arena command returns, so the reply is sent only after that task ends.
      // A disabled feature and a finished arena both reply with Nothing, so the caller cannot tell
      // them apart.
      await this._tournamentsArenaCommand.Execute(arg.ClanId, arg.TournamentId, arg.ViewContextId);
      return UnitSerializable.Nothing;
    }
  }
}
