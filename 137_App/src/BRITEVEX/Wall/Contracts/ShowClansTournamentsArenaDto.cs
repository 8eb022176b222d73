// What the wall asks of "BRITEVEX.ClansTournaments"/"ShowClansTournamentsArena": the clan's tournament to show and the
// view context to show it in (read by the clan tournaments' ShowClansTournamentsArenaDto).
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Wall.Contracts
{
    public class ShowClansTournamentsArenaDto : IFastSerializable
    {
        public string ClanId;
        public string TournamentId;
        public string ViewContextId;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { nameof(ClanId), ClanId },
                { nameof(TournamentId), TournamentId },
                { nameof(ViewContextId), ViewContextId }
            };
        }
    }
}
