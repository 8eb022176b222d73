namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll
{
    /// <summary>
    /// One row of the tournaments arena's table: a clan's row or the podium (ClansTournamentsArenaTableView picks the cell by its type).
    /// </summary>
    public interface IClanTournamentsScrollViewData
    {
    }
}
