/*
 * Exposes the widget's display values: expiration timestamp, tournament id and clan rank from the
 * active short model, and the clan logo URL from the participants clan storage. Each property
 * reads storage when accessed and caches nothing, so values follow the latest refresh.
 */
using BRITEVEX.ClansTournaments.Common.Storage;

namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Loading.Interactor
{
    public class ClansTournamentsMachineWidgetDataInteractor : IClansTournamentsMachineWidgetDataInteractor
    {
        private readonly IClansTournamentsShortInfoStorage _clansTournamentShortInfoStorage;
        private readonly ITournamentParticipantsClanInfoStorage _participantsClanInfoStorage;

        /// <summary>
        /// GetActiveShortModel is called anew for each property; if it returns null, these three
        /// properties throw NullReferenceException.
        /// </summary>
        public long GetExpirationTime => _clansTournamentShortInfoStorage.GetActiveShortModel()
            .ExpirationTimestampMs;

        public string GetTournamentId => _clansTournamentShortInfoStorage.GetActiveShortModel()
            .TournamentId;

        public int GetClanRank => _clansTournamentShortInfoStorage.GetActiveShortModel()
            .Rank;

        public string GetClanLogoImage => _participantsClanInfoStorage.GetClanImageUrl;

        public ClansTournamentsMachineWidgetDataInteractor(IClansTournamentsShortInfoStorage clansTournamentShortInfoStorage,
            ITournamentParticipantsClanInfoStorage participantsClanInfoStorage)
        {
            _clansTournamentShortInfoStorage = clansTournamentShortInfoStorage;
            _participantsClanInfoStorage = participantsClanInfoStorage;
        }
    }
}
