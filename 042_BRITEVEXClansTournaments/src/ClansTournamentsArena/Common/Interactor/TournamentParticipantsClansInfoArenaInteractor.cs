/*
 * Passes calls straight through from the arena to the participant clan info storage, for looking
 * up one clan by id or the player's own clan, with no caching or checks of its own.
 */
using BRITEVEX.ClansTournaments.Common.Model;
using BRITEVEX.ClansTournaments.Common.Storage;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Common.Interactor
{
    public class TournamentParticipantsClansInfoArenaInteractor : ITournamentParticipantsClansInfoArenaInteractor
    {
        private readonly ITournamentParticipantsClanInfoStorage _clanInfoStorage;

        public TournamentParticipantsClansInfoArenaInteractor(ITournamentParticipantsClanInfoStorage clanInfoStorage)
        {
            _clanInfoStorage = clanInfoStorage;
        }

        public TournamentParticipantClanInfoModel GetClanInfo(string clanId)
        {
            return _clanInfoStorage.GetClanInfo(clanId);
        }

        public TournamentParticipantClanInfoModel GetOwnClanInfo()
        {
            return _clanInfoStorage.GetOwnClanInfo();
        }
    }
}
