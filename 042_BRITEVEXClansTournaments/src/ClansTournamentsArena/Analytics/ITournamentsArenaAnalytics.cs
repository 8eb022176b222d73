/*
 * Analytics hooks for arena clicks on the own clan, another clan, reward info and the wall button.
 */
namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Analytics
{
  public interface ITournamentsArenaAnalytics
  {
    void LogOwnClanClicked();

    void LogOtherClanClicked();

    void LogRewardInfoClicked();

    void LogWallButtonClicked();
  }
}
