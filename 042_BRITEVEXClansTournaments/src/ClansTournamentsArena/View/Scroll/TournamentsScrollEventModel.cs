/*
 * Immutable event payload listing the clan ids visible in the tournament scroll; it keeps a
 * reference to the array as passed.
 */
namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll
{
    public class TournamentsScrollEventModel : ITournamentsScrollEventModel
    {
        public string[] VisibleClanIds { get; }
        
        public TournamentsScrollEventModel(string[] visibleClanIds)
        {
            VisibleClanIds = visibleClanIds;
        }
    }
}
