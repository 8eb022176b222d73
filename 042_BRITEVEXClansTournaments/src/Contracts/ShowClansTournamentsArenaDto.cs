/*
 * Reads a request to show the tournaments arena: clan id, tournament id and view context id, each
 * a string taken by its field name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansTournaments.Contracts
{
    public class ShowClansTournamentsArenaDto : IFastDeserializable
    {
        public string ClanId;
        public string TournamentId;
        public string ViewContextId;

        public void Deserialize(IDictionary<string, object> data)
        {
            ClanId = (string)data[nameof(ClanId)];
            TournamentId = (string)data[nameof(TournamentId)];
            ViewContextId = (string)data[nameof(ViewContextId)];
        }
    }
}
