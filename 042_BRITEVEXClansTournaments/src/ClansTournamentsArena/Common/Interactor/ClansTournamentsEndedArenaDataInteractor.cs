/*
 * Supplies clan data for the ended-arena view by combining two storages. The participant clan info
 * storage gives clan identities. The tournament storage gives each clan's participant results for
 * the tournament id held in the arena context. GetOwnParticipantModel needs GetOwnClanInfoModel
 * first, because the own clan's ClanId is its lookup key.
 */
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Context;
using BRITEVEX.ClansTournaments.Common.Exceptions;
using BRITEVEX.ClansTournaments.Common.Model;
using BRITEVEX.ClansTournaments.Common.Storage;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Common.Interactor
{
    public class ClansTournamentsEndedArenaDataInteractor : IClansTournamentsEndedArenaDataInteractor
    {
        private readonly ITournamentParticipantsClanInfoStorage _participantsClanInfoStorage;
        private readonly IClansTournamentStorage _clansTournamentStorage;
        private readonly IClansTournamentsArenaContext _arenaContext;

        public ClansTournamentsEndedArenaDataInteractor(
            ITournamentParticipantsClanInfoStorage participantsClanInfoStorage,
            IClansTournamentStorage clansTournamentStorage,
            IClansTournamentsArenaContext arenaContext)
        {
            _participantsClanInfoStorage = participantsClanInfoStorage;
            _clansTournamentStorage = clansTournamentStorage;
            _arenaContext = arenaContext;
        }

        public TournamentParticipantClanInfoModel GetOwnClanInfoModel()
        {
            return _participantsClanInfoStorage.GetOwnClanInfo();
        }

        /// <summary>
        /// Two-step lookup: the own clan info supplies ClanId, and that id together with the
        /// context's tournament id keys the participant model in tournament storage.
        /// </summary>
        public ClansTournamentParticipantsModel GetOwnParticipantModel()
        {
            var ownClanInfoModel = GetOwnClanInfoModel();
            var tournamentId = _arenaContext.TournamentId;
            return _clansTournamentStorage.GetParticipantsModel(ownClanInfoModel.ClanId, tournamentId);
        }

        public TournamentParticipantClanInfoModel[] GetParticipantsClanModels()
        {
            return _participantsClanInfoStorage.GetParticipantsClanModels;
        }
    }
}
