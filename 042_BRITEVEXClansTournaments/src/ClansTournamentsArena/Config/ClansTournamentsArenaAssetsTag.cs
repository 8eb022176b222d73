/*
 * Asset tag names for the live arena scene and the ended arena scene.
 */
namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Config
{
  public static class ClansTournamentsArenaAssetsTag
  {
    public const string ClansTournamentsArenaTag = "clans_tournaments_arena";
    public const string ClansTournamentsEndedArenaTag = "clans_tournaments_ended_arena";
  }
}
