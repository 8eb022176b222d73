/*
 * Immutable click payload built by the row on each click, carrying the row's clan id and its
 * own-clan flag.
 */
namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll
{
    public class TournamentsClanClickedEventModel : ITournamentsClanClickedEventModel
    {
        public string ClanId { get; }
        
        public bool IsOwn { get; }

        public TournamentsClanClickedEventModel(string clanId, bool isOwn)
        {
            ClanId = clanId;
            IsOwn = isOwn;
        }
    }
}
