/*
 * Holds the winners array that ClansTournamentsPodiumScrollView.SetData matches against its three
 * podium places by Rank.
 */
namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll
{
    public class ClansTournamentsScrollPodiumViewData : IClanTournamentsScrollViewData
    {
        public ClansTournamentsScrollUsualViewData[] WinnersList { get; }

        public ClansTournamentsScrollPodiumViewData(ClansTournamentsScrollUsualViewData[] winnersList)
        {
            WinnersList = winnersList;
        }
    }
}
